/*
 * Moves a car right along the road relative to the Player-tagged object, and it takes damage from
 * blocks and from a player in Hulk state. Outside the Level_Manager's scenarioAuto mode, it slows
 * while ahead of the player, then latches into acceleration once level with or behind. The
 * off-screen reset puts it back into the slowing phase. life counts down from 3 through damage
 * animations; at 0 the car stops colliding, shows its explosions and loses this component. In
 * scenarioAuto mode it simply speeds up.
 */
using UnityEngine;
using System.Collections.Generic;

public class AutoAI : MonoBehaviour
{
	public float Speed;
	public int life = 3;
	public GameObject blood2;
	private bool accelerationAuto = false;
	public List<GameObject> explosions;

	void Start () {
		// The spread is plus or minus 0.5, so an inspector Speed of 6 gives 5.5 to 6.5.
		Speed = UnityEngine.Random.Range(Speed - 0.5f, Speed + 0.5f);
	}

	void Update () {
		if(GameObject.FindWithTag("Player")!=null)
		{
			if(!GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().scenarioAuto)
			{
				if(transform.position.x > GameObject.FindWithTag("Player").transform.position.x && !accelerationAuto)
				{
					Speed-= 0.2f * Time.deltaTime;
					transform.Translate(Vector3.right * Speed * Time.deltaTime);
				}
				else
				{
					accelerationAuto = true;
				}

				if(accelerationAuto)
				{
					Speed+= 0.5f * Time.deltaTime;
					transform.Translate(Vector3.right * Speed * Time.deltaTime);
				}
				// Off screen and still ahead, the car drops to the player's speed less a tiny
				// per-frame amount and returns to the slowing phase.
				if(!this.gameObject.GetComponent<Renderer>().isVisible)
				{	
					if(this.gameObject.transform.position.x > GameObject.FindWithTag("Player").transform.position.x)
					{
						Speed = GameObject.FindWithTag("Player").GetComponent<Player_Control>().Gosha_speed - 1.5f * Time.deltaTime;
						accelerationAuto = false;
					}
				}
				// Play is re-issued every frame while life holds that value.
				if(life == 2)
				{
					this.gameObject.GetComponent<Animator>().Play("auto_destroy_one");
				}
				if(life == 1)
				{
					this.gameObject.GetComponent<Animator>().Play("auto_destroy_two");
				}
				if(life<=0)
				{
					this.gameObject.GetComponent<Animator>().Play("auto_destroy_three");
					this.GetComponent<Collider2D>().enabled = false;
					for(int i = 0; i < explosions.Count; i++){
						explosions[i].SetActive(true);
					}
					// Only this component is destroyed; the GameObject and its final animation
					// stay, and nothing here moves it further.
					Destroy(this);
				}
			}
			else
			{
				Speed+= 0.2f * Time.deltaTime;
				transform.Translate(Vector3.right * Speed * Time.deltaTime);
			}

			// Cars more than 4 units ahead of the player are removed.
			if(transform.position.x > GameObject.FindWithTag("Player").transform.position.x + 4)
			{
				Destroy(this.gameObject);
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D coll) {
		if(GameObject.FindWithTag("Player")!=null && coll.transform.gameObject.tag=="Block")
		{
			life--;
			coll.transform.parent.gameObject.GetComponent<BlocksDestroy>().enabled=true;
		}
		if(coll.transform.gameObject.tag=="Human")
		{
			Instantiate(blood2,new Vector3(coll.transform.position.x,coll.transform.position.y+0.2f,coll.transform.position.z), coll.transform.rotation);
			Destroy(coll.gameObject);
		}
		if(coll.transform.gameObject.tag=="Player")
		{
			// Clearing deadRink here while setting timeImmortal makes the lethal check below skip
			// this same contact.
			if(coll.transform.gameObject.GetComponent<Player_Control>().deadRink)
			{
				coll.transform.gameObject.GetComponent<Player_Control>().timeImmortal=true;
				coll.transform.gameObject.GetComponent<Player_Control>().timeImm = 2.0f;
				coll.transform.gameObject.GetComponent<Player_Control>().deadRink=false;
			}

			if(coll.transform.gameObject.GetComponent<Player_Control>().Gosha_Hulk)
			{
				life-=1;
			}

			if(!coll.transform.gameObject.GetComponent<Player_Control>().deadRink && !coll.transform.gameObject.GetComponent<Player_Control>().Gosha_Hulk && !coll.transform.gameObject.GetComponent<Player_Control>().timeImmortal)
			{
				if(GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().sound == 1)
					coll.transform.gameObject.GetComponent<AudioSource>().PlayOneShot(coll.transform.gameObject.GetComponent<Player_Control>().death_zombie[UnityEngine.Random.Range(0,3)]);
				coll.transform.gameObject.GetComponent<Player_Control>().LifeGosha.text="DEAD!";

				coll.transform.gameObject.GetComponent<Player_Control>().shadow1.SetActive(false);
				coll.transform.gameObject.GetComponent<Player_Control>().shadow2.SetActive(false);
				coll.transform.gameObject.GetComponent<Player_Control>().shadow3.SetActive(false);

				coll.transform.gameObject.GetComponent<Player_Control>().enabled=false;
				coll.transform.gameObject.AddComponent<GoshaDead>();
				coll.transform.gameObject.GetComponent<Collider2D>().enabled=false;
				coll.transform.gameObject.GetComponent<GenerateOrder>().enabled=false;

			}
		}
	}
}
