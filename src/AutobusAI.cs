/*
 * Moves a bus right that takes five hits before exploding. A plain bus drives straight. A boss
 * goes through phases: fase 1 drives until it reaches the player's x, fase 2 brakes at 5 per
 * second until it is back at or behind it, and fase 3 accelerates while easing toward the player's
 * height. Hits come from blocks, Auto-tagged objects and a player in Hulk or deadRink state; any
 * other player contact kills the player.
 */
using UnityEngine;
using System.Collections.Generic;

public class AutobusAI : MonoBehaviour {
	public float Speed = 4.0f;
	private int Life = 5;
	public bool boss;
	public GameObject blood2;
	private int fase;
	public List<GameObject> explosions;
	private float velY;

	void Start () {
		fase=1;
	}
	
	void Update () {
		if(GameObject.FindWithTag("Player")!=null)
		{
			// Once destroyed, the explosions show and Speed bleeds off at 5 per second until it is
			// no longer positive, while the bus keeps sliding.
			if(Life<1)
			{
				for(int i = 0; i < explosions.Count; i++){
					explosions[i].SetActive(true);
				}
				if(Speed>0)
				{
					Speed-= 5f * Time.deltaTime;
				}
				transform.Translate(Vector3.right * Speed * Time.deltaTime);
			}
			if(Life==3)
			{
				this.gameObject.GetComponent<Animator>().Play("autobus_destroy_1");
			}
			if(Life==1)
			{
				this.gameObject.GetComponent<Animator>().Play("autobus_destroy_2");
			}
			if(!boss && Life >= 1)
			{
				transform.Translate(Vector3.right * Speed * Time.deltaTime);
			}
			if(boss && Life >= 1)
			{
				if(fase==1)
				{
					transform.Translate(Vector3.right * Speed * Time.deltaTime);
				}
				// This test runs every frame, so a fase 3 boss that passes the player again drops
				// back to fase 2 and weaves around the player's x.
				if(transform.position.x >=GameObject.FindWithTag("Player").transform.position.x)
				{
					fase=2;
				}
				if(fase==2)
				{
					Speed-= 5f * Time.deltaTime;
					transform.Translate(Vector3.right * Speed * Time.deltaTime);
					if(transform.position.x <=GameObject.FindWithTag("Player").transform.position.x)
					{
						fase=3;
					}
				}

				if(fase==3)
				{
					Speed+= 5f * Time.deltaTime;
					transform.Translate(Vector3.right * Speed * Time.deltaTime);
					// A Lerp with t of half deltaTime closes about 0.8 percent of the height gap
					// per frame at 60 fps.
					transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y,GameObject.FindWithTag("Player").transform.position.y,Time.deltaTime*0.5f),transform.position.z);
				}
			}
			// The bus is removed once it is far ahead and off screen, or 20 units behind.
			if(transform.position.x > GameObject.FindWithTag("Player").transform.position.x + 10 && !GetComponent<Renderer>().isVisible)
			{
				Destroy(this.gameObject);
			}
			
			if(transform.position.x < GameObject.FindWithTag("Player").transform.position.x - 20)
			{
				Destroy(this.gameObject);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D coll) {
		if(GameObject.FindWithTag("Player")!=null)
		{
			if(coll.transform.gameObject.tag=="Human")
			{
				Instantiate(blood2,new Vector3(coll.transform.position.x,coll.transform.position.y+0.2f,coll.transform.position.z), coll.transform.rotation);
				Destroy(coll.gameObject);
			}
			if(coll.transform.gameObject.tag=="Player")
			{
				if(coll.transform.gameObject.GetComponent<Player_Control>().Gosha_Hulk)
				{
					Life -=1;
				}
				else if(coll.transform.gameObject.GetComponent<Player_Control>().deadRink)
				{
					// deadRink costs both the bus and the player's lifeRink one point.
					Life -=1;
					coll.transform.gameObject.GetComponent<Player_Control>().lifeRink--;
				}
				else
				{
					if(GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().sound == 1)
						coll.transform.gameObject.GetComponent<AudioSource>().PlayOneShot(coll.transform.gameObject.GetComponent<Player_Control>().death_zombie[UnityEngine.Random.Range(0,3)]);
					coll.transform.gameObject.GetComponent<Player_Control>().LifeGosha.text="DEAD!";

					coll.transform.gameObject.GetComponent<Player_Control>().enabled=false;
					coll.transform.gameObject.AddComponent<GoshaDead>();
					coll.transform.gameObject.GetComponent<Collider2D>().enabled=false;
					coll.transform.gameObject.GetComponent<GenerateOrder>().enabled=false;
				}
			}

			if(coll.transform.gameObject.tag=="Block" || coll.transform.gameObject.tag=="Auto")
			{
				Life-=1;
			}

			if(coll.transform.gameObject.tag=="Block")
			{
				coll.transform.parent.gameObject.GetComponent<BlocksDestroy>().enabled=true;
			}
		}
	}
}
