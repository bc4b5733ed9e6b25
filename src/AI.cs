/*
 * Drives one roadside NPC: it runs right, jumps blocks, can shoot, and once flagged zombie it
 * chases along with the Player-tagged object. Start reads the player's Gosha_speed and slows this
 * NPC by a random amount chosen from the Level_Manager level. Update then runs, in order, shadow
 * handling, the shooting timer, vertical wandering, the jump arc, a short forward raycast, and
 * finally plain running or zombie chasing. OnTriggerEnter2D settles contacts and adds zombie kills
 * and score to the Level_Manager. Many branches test the GameObject's instance name, so renaming a
 * prefab changes which ones run.
 */
using UnityEngine;

public class AI : MonoBehaviour {
	public GameObject shadow1,shadow2,shadow3;
	public float Speed;
	private GameObject Gosha;


	public bool zombie;
	public GameObject blood2;
	public LayerMask layerMask;
	private bool stop;

	public bool jump;
	private float aiAccel = 0.2f;
	private float aiPosY, aiVelY;
	private int moveVertical=1;
	public bool gun;
	public GameObject bullet;
	public GameObject bullet_A;
	private GameObject bullet_A_clone;
	private float timeGun=2.0f;
	private int zombie_type=0;
	private float posY;


	/// <summary>
	/// Destroys the whole GameObject, not only this component.
	/// </summary>
	private void DestroyAnimationObject()
	{
		Destroy(this.gameObject);
	}
	/// <summary>
	/// Resets the Level_Manager's colOtherHumanFromExplosion counter; a Manager-tagged object must
	/// exist in the scene.
	/// </summary>
	private void ZeroExposionCol()
	{
		GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().colOtherHumanFromExplosion = 0;
	}

	void Start () {
		// Inverting the inspector mask makes the forward raycast hit every layer except the ticked
		// ones; Start runs once, so the inversion happens once per instance.
		layerMask = ~layerMask;
		if(GameObject.FindWithTag("Player")!=null)
		{
			Gosha = GameObject.FindWithTag("Player");
			// The NPC runs slower than the player by a random margin that widens with the level.
			// With Gosha_speed 5, levels below 3 give 4.3 to 4.7, levels 3 to 5 give 4.0 to 4.5,
			// and level 6 and up give 3.5 to 4.2. Without a Player, Speed keeps its inspector
			// value and Gosha stays unset.
			Speed = Gosha.GetComponent<Player_Control>().Gosha_speed;

			if(GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().level < 3)
			{
				Speed = UnityEngine.Random.Range(Speed - 0.7f, Speed - 0.3f);
			}
			
			if(GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().level >= 3 && GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().level <= 5)
			{
				Speed = UnityEngine.Random.Range(Speed - 1f, Speed - 0.5f);
			}
			if(GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().level >= 6)
			{
				Speed = UnityEngine.Random.Range(Speed - 1.5f, Speed - 0.8f);
			}

			// aiPosY is the ground height a jump lands back on; posY is the starting height that
			// type 2 zombies sink from.
			aiPosY = this.gameObject.transform.position.y;
			// The integer overload excludes the upper bound, so zombie_type is 0, 1 or 2.
			zombie_type=Random.Range(0,3);
			posY = transform.position.y;
		}

		if(this.gameObject.name != "working01(Clone)")
		{
			shadow1.SetActive(true);
		}
	}

	void Update () {
	
		if(zombie)
		{
			// A zombie shows only shadow2. All three shadows follow the body's height 0.2 below it
			// and keep their own x and z.
			shadow1.SetActive(false);
			shadow2.SetActive(true);
			shadow3.SetActive(false);
			shadow1.transform.position = new Vector3(shadow1.transform.position.x,transform.position.y - 0.2f,shadow1.transform.position.z);
			shadow2.transform.position = new Vector3(shadow2.transform.position.x,transform.position.y - 0.2f,shadow2.transform.position.z);
			shadow3.transform.position = new Vector3(shadow3.transform.position.x,transform.position.y - 0.2f,shadow3.transform.position.z);
		}
		

		if(this.gameObject.name == "working01(Clone)" && GetComponent<working_AI>().aiVelY>0)
		{
			GetComponent<Renderer>().sortingOrder = GetComponent<Renderer>().sortingOrder;
		}

		//логика стрельбы
		if(gun  && !zombie && this.gameObject.GetComponent<Renderer>().isVisible)
		{
			// The two-second countdown runs only while the NPC is armed, human and on screen, so
			// an off-screen shooter never fires.
			timeGun -= 1f * Time.deltaTime;
			if(timeGun<=0)
			{
				Instantiate(bullet,new Vector3(this.gameObject.transform.position.x,this.gameObject.transform.position.y+0.2f,this.gameObject.transform.position.z),bullet.transform.rotation);

				// Only the latest bullet_A clone is kept here. This NPC moves it right at its own
				// Speed while it is visible, and an earlier clone stops being moved once the field
				// is overwritten.
				bullet_A_clone = (GameObject)Instantiate(bullet_A,new Vector3(this.gameObject.transform.position.x-0.45f,this.gameObject.transform.position.y+0.3f,this.gameObject.transform.position.z),bullet_A.transform.rotation);

				timeGun=2.0f;
			}

			if(bullet_A_clone!=null &&  bullet_A_clone.GetComponent<Renderer>().isVisible)
			   bullet_A_clone.transform.Translate(Vector3.right * Speed * Time.deltaTime);
		}

		//самостоятельный вертик. бег человека
		if(this.gameObject.name == "Gray_Man(Clone)"  && !zombie)
		{
			// Gray_Man clones zigzag between y -4.11 and -2.69 at a fifth of Speed, with
			// moveVertical 1 meaning up and 2 meaning down; the zigzag pauses during a jump.
			if(moveVertical==1 && !jump)
			{
				transform.Translate(Vector3.up * Speed*0.2f * Time.deltaTime);
				if(transform.position.y>=-2.69f)
				{
					moveVertical=2;
				}
			}
			if(moveVertical==2 && !jump)
			{
				transform.Translate(Vector3.down * Speed*0.2f * Time.deltaTime);
				if(transform.position.y<=-4.11f)
				{
					moveVertical=1;
				}
			}

		}

		if(this.gameObject.name == "working01(Clone)" && !zombie)
		{
		}
		
		
		// Jump arc: aiVelY starts at 5 and loses 0.2 every frame, not every second, so at 60 fps
		// it peaks after 25 frames and returns to aiPosY after about 50. The collider stays off in
		// the air, and shadow2 is unparented so it keeps ground height while sliding right at
		// Speed. Landing restores the collider, shadow1 and shadow2's parent.
		if(jump && this.gameObject.name != "working01(Clone)" && !zombie)
		{
			shadow1.SetActive(false);

			shadow2.transform.parent=null;
			shadow2.SetActive(true);
			shadow2.transform.Translate(Vector3.right*Speed*Time.deltaTime);
			
			aiVelY = aiVelY - aiAccel;
			transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y + aiVelY*Time.deltaTime, this.gameObject.transform.position.z);
			if(this.gameObject.transform.position.y <= aiPosY)
			{
				aiVelY = 0;
				this.gameObject.GetComponent<Collider2D>().enabled=true;
				jump=false;

				shadow1.SetActive(true);
				shadow2.transform.parent=this.transform;
				shadow2.SetActive(false);
			}
		}

		// A 0.5-unit ray is cast right from just below and ahead of the body; its hit decides the
		// next three cases.
		RaycastHit2D hit = Physics2D.Raycast(new Vector3(transform.position.x+0.3f,transform.position.y-0.3f,transform.position.z), Vector3.right, 0.5f, layerMask);
		// Girl01 halts at a block for good, since stop is only ever set true. It is destroyed once
		// off screen, either behind the player or more than 6 units ahead.
		if(hit.collider!=null && hit.collider.gameObject.tag=="Block" && this.gameObject.name == "Girl01(Clone)")
		{
			stop=true;
			Speed=0;
			this.GetComponent<Animator>().enabled=false;
			if(GameObject.FindWithTag("Player")!=null)
			{
				if(transform.position.x<Gosha.transform.position.x && !GetComponent<Renderer>().isVisible)
				{
					Destroy(this.gameObject);
				}
				if(transform.position.x>Gosha.transform.position.x+6 && !GetComponent<Renderer>().isVisible)
				{
					Destroy(this.gameObject);
				}
			}
		}

		// A Bullet in front kills any NPC, zombie or not, and leaves a blood2 effect.
		if(hit.collider!=null && hit.collider.gameObject.tag=="Bullet")
		{
			Instantiate(blood2,new Vector3(transform.position.x,transform.position.y+0.2f,transform.position.z), transform.rotation);
			Destroy(this.gameObject);
		}
			 
		// Other human NPCs, working01 excepted, start the jump arc above instead of stopping.
		if(hit.collider!=null && hit.collider.gameObject.tag=="Block"  && this.gameObject.name != "Girl01(Clone)" && !zombie && this.gameObject.name != "working01(Clone)")
		{
			aiVelY = 5;
			this.gameObject.GetComponent<Collider2D>().enabled=false;
			jump=true;
		}

		// With no Player left, zombies walk right at a fixed speed of 2.
		if(zombie && !GameObject.FindWithTag("Player"))
		{
			Speed=2;
			transform.Translate(Vector3.right * Speed * Time.deltaTime);
		}

		if(!zombie && !stop)
		{
			transform.Translate(Vector3.right * Speed * Time.deltaTime);
			// Running humans are removed once they are off screen behind the player.
			if(GameObject.FindWithTag("Player")!=null)
			{
				if(transform.position.x<Gosha.transform.position.x && !GetComponent<Renderer>().isVisible)
				{
					Destroy(this.gameObject);
				}
			}
		}else if(zombie && GameObject.FindWithTag("Player")!=null)
		{
			
			// Zombie setup repeats every frame: a Rigidbody2D is added only if missing, the tag
			// becomes Zombie, the Zombie2 animation is requested, and the collider turns into a
			// trigger so OnTriggerEnter2D fires.
			if(gameObject.GetComponent <Rigidbody2D> ()==null)
			{
				gameObject.AddComponent <Rigidbody2D> ();
			}

			transform.tag="Zombie";
			GetComponent<Animator>().Play("Zombie2");
			transform.gameObject.GetComponent<Collider2D>().isTrigger=true;

			// Within 0.8 units behind the player or anywhere ahead, type 0 falls back at player
			// speed minus 1 and type 1 pushes ahead at plus 1. Type 2 uses its own Speed plus 1
			// and sinks 0.05 units per second from posY. Further behind, the zombie matches the
			// player's speed, so type 0 hovers near the 0.8 line.
			if(transform.position.x >= Gosha.transform.position.x - 0.8f)
			{
				if(zombie_type == 0)
				{
					transform.Translate(Vector3.right * (Gosha.GetComponent<Player_Control>().Gosha_speed-1) * Time.deltaTime);
				}
				if(zombie_type == 1)
				{
					transform.Translate(Vector3.right * (Gosha.GetComponent<Player_Control>().Gosha_speed+1) * Time.deltaTime);
				}
				if(zombie_type == 2)
				{
					posY-=0.05f*Time.deltaTime;
					transform.position = new Vector3(transform.position.x + (Speed+1) * Time.deltaTime, posY, transform.position.z);
				}
			}
			else
			{
				transform.Translate(Vector3.right * Gosha.GetComponent<Player_Control>().Gosha_speed * Time.deltaTime);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D coll) {

		// A working01 human dies on touching a Block, since it never starts the jump arc.
		if(coll.transform.gameObject.tag=="Block" && !zombie && this.gameObject.name == "working01(Clone)")
		{
			Instantiate(blood2,new Vector3(transform.position.x,transform.position.y+0.2f,transform.position.z), transform.rotation);
			Destroy(this.gameObject);
		}

		// A zombie touching a Human adds one to both Level_Manager counters. It scores 28 to 31
		// with upgradePointsX2 and 13 to 15 otherwise, as the integer Range excludes its maximum.
		if(coll.transform.gameObject.tag=="Human" &&  zombie)
		{
			GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().deadHumanZombie++;
			GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().colHumans++;
			if(GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().upgradePointsX2)
			{
				GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().score += UnityEngine.Random.Range(28,32);
			}
			else if(!GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().upgradePointsX2)
			{
				GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().score += UnityEngine.Random.Range(13,16);
			}
			Instantiate(blood2,new Vector3(coll.transform.position.x,coll.transform.position.y+0.2f,coll.transform.position.z), coll.transform.rotation);
			Destroy(coll.gameObject);
		}
		// Zombies die on any Block or Bullet trigger.
		if(coll.transform.gameObject.tag=="Block" && zombie)
		{
			Instantiate(blood2,new Vector3(transform.position.x,transform.position.y+0.2f,transform.position.z), transform.rotation);
			Destroy(this.gameObject);
		}
		if(coll.transform.gameObject.tag=="Bullet" && zombie)
		{
			Instantiate(blood2,new Vector3(transform.position.x,transform.position.y+0.2f,transform.position.z), transform.rotation);
			Destroy(this.gameObject);
		}

	}
}
