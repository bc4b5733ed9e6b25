/*
 * Runs the player character each frame: forward speed that creeps up over time and is pulled
 * toward an anchor x, touch steering inside a fixed vertical band, an accelerate button that
 * drains and refills a UI bar, and timed power modes (rink, hulk, a growing infection circle),
 * each also toggled by a key. OnTriggerEnter2D reacts to tagged objects by updating counters and
 * score on the Level_Manager found in Start, starting jumps, bumps and slowdowns, or ending the
 * run. Both methods read and write the same mode flags, and Update's block order decides which
 * animation and collider size end up applied in a frame. OnGUI draws a rising, fading score label
 * at the last human hit.
 */
using UnityEngine;
using UnityEngine.UI;
using TouchScript.Gestures;
using SmartLocalization;

public class Player_Control : MonoBehaviour {	
	/// <summary>
	/// Current forward speed in units per second; Gosha_min_speed is what most slowdowns reset to,
	/// and all three values rise together over time.
	/// </summary>
	public float Gosha_speed = 1f;
	public float Gosha_max_speed = 2f;
	public float Gosha_min_speed = 1f;
	public int Gosha_time_acceleration = 30;
	/// <summary>
	/// Countdown in seconds to the next speed step; Update refills it from safeAccelerationGame,
	/// the copy taken in Start.
	/// </summary>
	public float AccelerationGame = 10f;

	/// <summary>
	/// Lowered only by Bullet contacts; below 1 the whole object is destroyed.
	/// </summary>
	public int Life = 3;
	
	/// <summary>
	/// shadow1 is shown while grounded, shadow2 is detached and moved during a jump, and shadow3 is
	/// only hidden on death.
	/// </summary>
	public GameObject shadow1;
	public GameObject shadow2;
	public GameObject shadow3;
	
	/// <summary>
	/// Anchor whose x decides whether the player drifts back, catches up or runs at plain speed.
	/// </summary>
	public Transform mainPos;
	
	/// <summary>
	/// Set while the accelerate button is held; cleared when any touch ends or on a bump.
	/// </summary>
	public bool acceleration;
	
	/// <summary>
	/// Seconds of slowdown after a hit before speed snaps back to Gosha_min_speed; restored to 1.5
	/// each time it runs out.
	/// </summary>
	private float timeInh = 1.5f;
	/// <summary>
	/// Taken from aiVelY once per frame, not scaled by time, so a bump starting at 1 lasts about
	/// ten frames.
	/// </summary>
	private float aiAccel = 0.1f;
	/// <summary>
	/// Seconds of immortality; set to 2 whenever rink or hulk mode ends.
	/// </summary>
	public float timeImm = 2f;
	/// <summary>
	/// Field of view eased between 15 (rink) and 17 (normal).
	/// </summary>
	private float FOV_camera = 17f;
	
	public bool timeImmortal;
	
	//Rink will be here		
	public bool deadRink;
	/// <summary>
	/// Block hits the rink mode can absorb; each one costs 1 and the mode ends at 0.
	/// </summary>
	public int lifeRink;
	public Text Rink;
	/// <summary>
	/// Remaining rink seconds, refilled from the "KatokDuration" pref.
	/// </summary>
	public float timeRink;
	
	//Gosha Hulk will be here	
	public bool Gosha_Hulk;
	/// <summary>
	/// Remaining hulk seconds, refilled from the "HulkDuration" pref.
	/// </summary>
	public float hulkTimer;
	/// <summary>
	/// Three smoke prefabs; Random.Range(0, 3) picks index 0, 1 or 2.
	/// </summary>
	public GameObject[] smokeHulk = new GameObject[3];
	/// <summary>
	/// Seconds between smoke spawns while hulk mode is on.
	/// </summary>
	private float timeSmoke = 0.1f;
	
	//vars touch input
	private static Vector2 point;
			
	/// <summary>
	/// Animator whose states are switched with Play and whose layer 1 weight shows immortality.
	/// </summary>
	private Animator anima;
	
	public GameObject blood2;
	public GameObject meat1;
	public GameObject meat2;
	
	/// <summary>
	/// Found by tag in Start; all the Level_Manager access below depends on Start having run first.
	/// </summary>
	private GameObject Manager;
	
	/// <summary>
	/// Full length of the speed-step countdown.
	/// </summary>
	private float safeAccelerationGame;
	
	//var Accel for jump
	private float Accel = 0.2f;
	
	public float accelerationEnergy = 1f;
	
	/// <summary>
	/// Inverted in Start, so the ray in Update hits every layer except the ones chosen in the
	/// inspector.
	/// </summary>
	public LayerMask layerMask;
	
	public Text LifeGosha;
	
	//var conus and bump
	private bool inhibition;
	/// <summary>
	/// bump moves the player vertically for a few frames; bumpDirection 0 moves down and 1 moves
	/// up.
	/// </summary>
	private bool bump;
	/// <summary>
	/// Vertical bump speed, set to 1 on a hit and lowered by aiAccel each frame.
	/// </summary>
	private float aiVelY;	
	private int bumpDirection;

	//temp Y position
	private float tempY;
	
	public GameObject Conus;
	private GameObject con;	
	
	//camera will be here
	private float rotate_camera;
	//Cola massInfection
	private bool massInfection;
	/// <summary>
	/// Trigger circle enabled and grown while mass infection runs, then shrunk back to 0.06.
	/// </summary>
	public CircleCollider2D Infected;
	
	//Super Accelerator
	private bool superAccelerator;
	
	//Jump
	public bool jump;
	/// <summary>
	/// Vertical jump speed; starts at 6 on a jumps contact and loses Accel each frame.
	/// </summary>
	private float VelY;
	//Post position
	private float PosY;
	
	//Accelerator
	public GameObject accelSeredina;
	/// <summary>
	/// End cap of the bar, shown above 108 and hidden below 107.5.
	/// </summary>
	public GameObject accelEnd;
	public GameObject accelAnim;
	/// <summary>
	/// Energy drained per second while the button is held, read from the "AccelerationEnergy" pref.
	/// </summary>
	public float accelerationEn;
	/// <summary>
	/// Seconds before the bar refills; starts at 3, then allows one refill step per second.
	/// </summary>
	private float timeA = 3f;
	
	//Katok
	public GameObject KatokSound;
	
	//MoneyX2
	private int moneyX2;
	
	//Sounds
	public AudioClip unfatality;
	public AudioClip fatality;
	
	//zombie sounds
	public AudioClip[] death_zombie = new AudioClip[3];

	//get Position humans
	private Vector3 tempPosHumans;
	
	//get score for text
	private int tempScore;
	/// <summary>
	/// Opacity of the floating score label, faded in OnGUI.
	/// </summary>
	private float alpha = 1f;
	
	//timeScore for humans and style text
	private float timeScoreA = 3f;
	//Score text style
	public GUIStyle guiStyle;
	//var pos for text
	public float currentPosText;
	//bool human available
	private bool humA;
	
	//Mass Injection
	public void MassInject () {
		// Spends one colKislota charge only if at least one is left and no infection is already
		// growing; Update then expands the Infected circle.
		if (Manager.GetComponent<Level_Manager>().colKislota > 0 && !massInfection) {
			massInfection = !massInfection;
			Manager.GetComponent<Level_Manager>().colKislota -= 1;
		}
	}
	
	//DeadRink
	public void DeadRink(){
		// Toggles rather than sets, so calling it while the rink is active turns the rink off.
		deadRink = !deadRink;

	}
	//Hulk
	public void Hulk(){
		// Starts hulk mode; hulkTimer is not refilled here, so callers refill it themselves.
		Gosha_Hulk = true;
		
		if (Manager.GetComponent<Level_Manager>().sound == 1) {
			GetComponent<AudioSource>().PlayOneShot(Manager.GetComponent<Level_Manager>().HulkTransform);
		}
	}
	//Acceleration
	public void AccelerationButton() {
		// Only raises the flag; drain and speed change happen in the touch loop.
		if (!acceleration) {
			acceleration = true;
		}
	}
	
	/// <summary>
	/// Loads upgrade durations and counts from PlayerPrefs; keys that were never saved read as 0,
	/// which would end those modes on their first frame.
	/// </summary>
	void Start () {
		//calc layermask then layer <--bump
		layerMask = ~layerMask;
		//Get players more money
		moneyX2 = PlayerPrefs.GetInt("MoneyX2");
		//Get animators
		anima = GetComponent<Animator>();
		//Get Manager
		Manager = GameObject.FindWithTag("Manager");
		//приравнять скорость для безопасной скорости
		safeAccelerationGame = AccelerationGame;
		//Awake shadow
		shadow1.SetActive(true);	
		
		//Playerprefs for upgrade bonuses !
		//Hulk
		hulkTimer = PlayerPrefs.GetFloat("HulkDuration");
		//Rink
		timeRink = PlayerPrefs.GetFloat("KatokDuration");
		lifeRink = PlayerPrefs.GetInt("KatokLife");
		//Acceleration
		accelerationEn = PlayerPrefs.GetFloat("AccelerationEnergy");
	}
	
	/// <summary>
	/// Steps run in a fixed order: speed step, slowdown timer, horizontal move, bump, power modes,
	/// immortality, touches, energy refill, animation, jump.
	/// </summary>
	void Update () {
		//log ray of bump'''''''
		RaycastHit2D hit = Physics2D.Raycast(new Vector3(this.transform.position.x + 0.3f, this.transform.position.y - 0.3f, this.transform.position.z), Vector3.right, 1f, layerMask);
		
		//minus AccelerationGame
		AccelerationGame -= 1 * Time.deltaTime;
		//increase the speed over time
		if (AccelerationGame <= 0 && Gosha_speed != Gosha_max_speed && inhibition == false && Gosha_min_speed <= 5.5f){
			// Example: with AccelerationGame 10 and speeds 1/2/1, after 10 s they become
			// 1.2/2.2/1.2. No step happens while slowed down, or once min speed passes 5.5.
			Gosha_speed += 0.2f;
			Gosha_max_speed += 0.2f;
			Gosha_min_speed += 0.2f;
			AccelerationGame = safeAccelerationGame;
		}
		
		//conus destroy
		if (inhibition) {
			// Counts down the slowdown started by a hit; when it ends, speed drops to the current
			// minimum.
			timeInh -= 1 * Time.deltaTime;
			if (timeInh <= 0f){
				Gosha_speed = Gosha_min_speed;
				timeInh = 1.5f;
				inhibition = false;
			}
		}

		// Ahead of the anchor the player runs 0.5 slower and drifts back; behind it without
		// accelerating, 0.5 faster to catch up. Example: speed 1.2 gives 0.7 ahead and 1.7 behind.
		if (transform.position.x > mainPos.position.x && jump == false){
			transform.Translate(Vector3.right * (Gosha_speed - 0.5f) * Time.deltaTime);
		}
		else if (transform.position.x <= mainPos.position.x && acceleration) {
			// While accelerating behind the anchor, within one unit of it the player runs 0.5
			// slower, and plain speed further back.
			if (transform.position.x >= mainPos.position.x - 1){
				transform.Translate(Vector3.right * (Gosha_speed - 0.5f) * Time.deltaTime);
			}
			else {
				transform.Translate(Vector3.right * Gosha_speed * Time.deltaTime);
			}
		}
		else if (transform.position.x < mainPos.position.x && acceleration == false){
			transform.Translate(Vector3.right * (Gosha_speed + 0.5f) * Time.deltaTime);
		}
		else{
			// Reached when jumping ahead of the anchor, or exactly at the anchor x without
			// accelerating.
			transform.Translate(Vector3.right * Gosha_speed * Time.deltaTime);
		}
		
		if (bump == true) {
			// aiVelY falls by 0.1 per frame from 1, so each frame moves a little less and the push
			// fades over about ten frames.
			aiVelY -= aiAccel;
			if (bumpDirection == 0) {
				transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - (aiVelY * Time.deltaTime), gameObject.transform.position.z);
			}
			if (bumpDirection == 1){
				transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + (aiVelY * Time.deltaTime), gameObject.transform.position.z);
			}
			if (aiVelY <= 0f) {
				bump = false;
			}
		}
		
		
		//Super ACCELERATOR
		if (Input.GetKeyDown(KeyCode.V)) {
			// The keys V, M, B and N toggle the same flags the pickups and buttons set.
			superAccelerator = !superAccelerator;
		}
		if (superAccelerator) {
			Gosha_speed += 5 * Time.deltaTime;
		}
		if (!superAccelerator) {
			// Without super acceleration, speed is pulled toward the minimum every frame; at 60
			// fps Time.deltaTime * 2 closes about 3% of the gap per frame, which wears down the
			// increases from the rink and the button.
			Gosha_speed = Mathf.Lerp(Gosha_speed, Gosha_min_speed, Time.deltaTime * 2);
		}
		
		//Mass Injection
		if (Input.GetKeyDown(KeyCode.M)) {
			massInfection = !massInfection;
		}
		if (massInfection) {
			Infected.enabled = true;
			// The radius grows by 2 per second from 0.06 until it passes 4, about two seconds, and
			// then the infection stops.
			if (Infected.radius <= 4f) {
				Infected.radius += 2 * Time.deltaTime;
			}
			else{
				massInfection = false;
			}
		}
		// Runs every frame without infection, so the circle always starts again from 0.06.
		if (!massInfection) {
			Infected.enabled = false;
			Infected.radius = 0.06f;
		}
		
		//Rink and Hulk
		if (Input.GetKeyDown(KeyCode.B)){
			deadRink = !deadRink;
		}
		//Rink
		if (deadRink == true) {
			// Loops the rink sound by restarting it whenever it has stopped.
			if (!KatokSound.GetComponent<AudioSource>().isPlaying) {
				KatokSound.GetComponent<AudioSource>().clip = Manager.GetComponent<Level_Manager>().KatokSound;
				KatokSound.GetComponent<AudioSource>().Play();
			}
			
			// Tilts the camera up to 5 degrees at 3 per second and narrows the view toward 15.
			if (rotate_camera < 5) {
				rotate_camera += 3 * Time.deltaTime;
			}
			if (FOV_camera > 15) {
				FOV_camera -= 2 * Time.deltaTime;
			}
			Camera.main.transform.localRotation = Quaternion.Euler(0, 0, rotate_camera);
			Camera.main.GetComponent<Camera>().fieldOfView = FOV_camera;
			
			// Adds 2 per second of speed, which the lerp toward minimum speed partly cancels.
			Gosha_speed += 2 * Time.deltaTime;
			timeRink -= 1 * Time.deltaTime;
			
			anima.Play("Katok_Run");
			
			// Rink-sized collider; restored to the running size when the mode ends.
			GetComponent<BoxCollider2D>().size = new Vector2(1.02f, 0.37f);
			GetComponent<BoxCollider2D>().offset = new Vector2(-0.04f, -0.28f);
			
			// The rink ends on timeout or when its hit count runs out, then grants 2 s of
			// immortality.
			if (timeRink <= 0 || lifeRink <= 0) {
				anima.Play("Gosha_run");
				deadRink = false;
				GetComponent<BoxCollider2D>().size = new Vector2(0.4144284f, 0.05156398f);
				GetComponent<BoxCollider2D>().offset = new Vector2(-0.08607136f, -0.2835472f);
				Gosha_speed = Gosha_min_speed;
				timeImm = 2;
				lifeRink = PlayerPrefs.GetInt("KatokLife");
				timeImmortal = true;
			}
		}
		if (deadRink == false) {
			// Outside rink mode the sound pauses, the camera eases back, and the timer and hit
			// count refill every frame, so each rink starts full.
			KatokSound.GetComponent<AudioSource>().Pause();
			
			if (rotate_camera > 0) {
				rotate_camera -= 3 * Time.deltaTime;
			}
			if (FOV_camera < 17) {
				FOV_camera += 2 * Time.deltaTime;
			}
			Camera.main.transform.localRotation = Quaternion.Euler(0, 0, rotate_camera);
			Camera.main.GetComponent<Camera>().fieldOfView = FOV_camera;

			timeRink = PlayerPrefs.GetFloat("KatokDuration");
			lifeRink = PlayerPrefs.GetInt("KatokLife");
		}
		
		//Hulk
		if (Input.GetKeyDown(KeyCode.N)){
			Gosha_Hulk = !Gosha_Hulk;
		}
	
		if (Gosha_Hulk == true) {
			// When the timer runs out, hulk ends and grants 2 s of immortality.
			hulkTimer -= 1 * Time.deltaTime;
			if (hulkTimer <= 0) {
				Gosha_Hulk = false;
				hulkTimer = PlayerPrefs.GetFloat("HulkDuration");
				timeImm = 2;
				timeImmortal = true;
			}
			// Sets a fresh random tilt each frame (up to about 0.8 degrees at 60 fps); this comes
			// after the rink camera code, so it is the tilt left in place.
			Camera.main.transform.localRotation = Quaternion.Euler(
			0, 0, Random.Range(0.0f, 50.0f) * Time.deltaTime);
			
			
			anima.Play("Hulk_Go");
			
			gameObject.GetComponent<BoxCollider2D>().offset = new Vector2(-0.04f, -0.45f);
			gameObject.GetComponent<BoxCollider2D>().size = new Vector2(0.63f, 0.11f);
			
			//hulk smoke
			timeSmoke -= 1 * Time.deltaTime;
			// Every 0.1 s spawns two puffs picked independently from the three prefabs, slightly
			// behind and below the player.
			if (timeSmoke <= 0){
				int smoke1 = Random.Range(0, 3);
				int smoke2 = Random.Range(0, 3);
				Instantiate(smokeHulk[smoke1], new Vector3(transform.position.x + Random.Range(0.1f, 0.2f), transform.position.y - Random.Range(0.4f, 0.5f), transform.position.z), transform.rotation);
				Instantiate(smokeHulk[smoke2], new Vector3(transform.position.x + Random.Range(0.1f, 0.2f), transform.position.y - Random.Range(0.25f, 0.35f), transform.position.z), transform.rotation);
				timeSmoke = 0.1f;
			}
		}
		
		// Running collider and animation when no mode is active.
		if (deadRink == false && Gosha_Hulk == false && acceleration == false) {
			GetComponent<BoxCollider2D>().size = new Vector2(0.4144284f, 0.05156398f);
			GetComponent<BoxCollider2D>().offset = new Vector2(-0.08607136f, -0.2835472f);
			anima.Play("Gosha_run");
		}
		
		//ImmortalTime
		if (timeImmortal) {
			timeImm -= 1 * Time.deltaTime;
			if (timeImm > 0f) {
				anima.SetLayerWeight(1, 1f);
			}
			else {
				timeImmortal = false;
			}
		}
		
		if (!timeImmortal){
			anima.SetLayerWeight(1, 0f);
		}
		
		//INPUT EVERYTHING
		for(int i = 0; i < Input.touchCount; i++) {
			
			// Each touch is checked for steering, the accelerate button and, on its first frame,
			// the infection button.
			if(Input.GetTouch(i).phase == TouchPhase.Moved || Input.GetTouch(i).phase == TouchPhase.Stationary) {
				
				// Steering is ignored during a bump so the push is not overridden.
				if (!bump){
					RaycastHit2D hit1 = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(i).position.x,  Input.GetTouch(i).position.y, 10f)), Vector2.zero);
			
					if (hit1.collider != null && hit1.collider.tag != null && hit1.collider.gameObject.tag == "Sensor_screen") {
						// Touches are clamped to y in [-4.09, -2.55]; only y is set at the limits.
						// Example: a touch at -2.0 steers to -2.55.
						if (hit1.point.y >= -2.55f){
							point.y = -2.55f;
						}
						else if (hit1.point.y <= -4.09f){
							point.y = -4.09f;
						}
						else {
							point = hit1.point;
						}
						if (Time.timeScale != 0f && jump == false) {
							// Moves toward the touch height at 3 units per second; during a jump,
							// the landing height moves 10% of the way to the touch each frame
							// instead.
							transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, point.y, transform.position.z), Time.deltaTime * 3);
						}
						if (jump){
							PosY = Mathf.Lerp(PosY, point.y, 0.1f);
						}
					}
				}
			}
			
			//acceleration button
			if (Input.GetTouch(i).phase == TouchPhase.Stationary) {
				RaycastHit2D hit2 = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(i).position.x,  Input.GetTouch(i).position.y, 10f)), Vector2.zero);
				if (hit2.collider != null && hit2.collider.tag != null && hit2.collider.gameObject.tag == "acceleration_button") {
					if (!deadRink && inhibition == false && Gosha_Hulk == false) {
						if (accelSeredina.GetComponent<RectTransform>().sizeDelta.x > 0f) {
							acceleration = true;
							Gosha_speed = Mathf.Lerp(Gosha_speed, Gosha_max_speed, Time.deltaTime * 1.5f);
							accelAnim.SetActive(true);
							// Drains accelerationEn per second while pulling speed toward the
							// maximum.
							accelSeredina.GetComponent<RectTransform>().sizeDelta = new Vector2(accelSeredina.GetComponent<RectTransform>().sizeDelta.x - accelerationEn * Time.deltaTime, accelSeredina.GetComponent<RectTransform>().sizeDelta.y);
							if (accelSeredina.GetComponent<RectTransform>().sizeDelta.x < 107.5f) {
								accelEnd.SetActive(false);
							}
						}
					}
				}
			}
			
			//when touch ends
			else if (Input.GetTouch(i).phase == TouchPhase.Ended) {
				Gosha_speed = Gosha_min_speed;
				acceleration = false;
			}
			
			//infection button
			if (Input.GetTouch(i).phase == TouchPhase.Began) {
				RaycastHit2D hit3 = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(i).position.x,  Input.GetTouch(i).position.y, 10f)), Vector2.zero);
				if (hit3.collider != null && hit3.collider.tag != null && hit3.collider.gameObject.tag == "infection") {
					MassInject();
				}
			}
		}
		
		//accelerator
		if (!acceleration){
			// Refill: once timeA runs out, one step adds 500 * deltaTime (about 8 at 60 fps) and
			// timeA is set to 1, so only one step happens per second. Example: from 50 it takes
			// about seven steps to reach 108.
			if (timeA > 0){
				timeA -= 1 * Time.deltaTime;
			}
			//restore energy
			else {
				timeA = 1;
				accelAnim.SetActive(true);
				// Grows only while 108.1 or less, so one last step can go a little past it.
				if (accelSeredina.GetComponent<RectTransform>().sizeDelta.x <= 108.1f) {
					accelSeredina.GetComponent<RectTransform>().sizeDelta = new Vector2(accelSeredina.GetComponent<RectTransform>().sizeDelta.x + 500f * Time.deltaTime, accelSeredina.GetComponent<RectTransform>().sizeDelta.y);
				}
				if (accelSeredina.GetComponent<RectTransform>().sizeDelta.x > 108f) {
					accelEnd.SetActive(true);
				}
			}
		}
		
		//Hulk animator
		if (acceleration && inhibition == false && Gosha_Hulk == false) {
			anima.Play("Gosha_acceleration");
		}
		else if (acceleration == false && Gosha_Hulk == false && deadRink == false) {
			anima.Play("Gosha_run");
		}
		
		//JUMP!!!
		
		if (jump) {
			//disable shadow1
			shadow1.SetActive(false);
			
			//shadow2 parent
			shadow2.transform.parent = null;
			// Detached from the player so it stays at ground height while the player rises.
			shadow2.SetActive(true);
			
			// The shadow moves forward at run speed plus 1 per second, as the player does in the
			// jump.
			shadow2.transform.Translate(Vector3.right * Gosha_speed * Time.deltaTime);
			
			//jump
			VelY -= Accel;
			//for shadow
			shadow2.transform.position = new Vector3(shadow2.transform.position.x + 1 * Time.deltaTime, shadow2.transform.position.y, shadow2.transform.position.z);
			//Gosha
			transform.position = new Vector3(gameObject.transform.position.x + 1 * Time.deltaTime, gameObject.transform.position.y + VelY * Time.deltaTime, gameObject.transform.position.z);

			
			// VelY starts at 6 and loses 0.2 per frame, about 30 frames up and 30 down; landing on
			// or below PosY restores the collider, GenerateOrder and the shadows that takeoff
			// turned off.
			if (gameObject.transform.position.y <= PosY) {
				
				VelY = 0;
				gameObject.GetComponent<Collider2D>().enabled = true;
				gameObject.GetComponent<GenerateOrder>().enabled = true;
				jump = false;
				shadow1.SetActive(true);
				shadow2.transform.parent = transform;
				shadow2.SetActive(false);
			}
		}
	}
	
	void OnTriggerStay2D(Collider2D coll){
		if (coll.transform.gameObject.tag == "Collider"){

		}
	}

	/// <summary>
	/// Tags are checked in separate ifs, not an else chain, so one contact can run several branches
	/// (a Block hits both the hulk and the death checks).
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll){
		
		//Kislota for Mass Injection
		if (coll.transform.gameObject.tag == "Kislota") {
			// Each pickup adds one charge for MassInject and one to the pickup count.
			Manager.GetComponent<Level_Manager>().coundUseKislota += 1;
			Manager.GetComponent<Level_Manager>().colKislota += 1;
			Destroy(coll.gameObject);
		}
		
		//Bonuses
		//Hulk
		if (coll.transform.gameObject.tag == "bonusHulk") {
			// A hulk pickup turns the rink off and refills the hulk timer.
			deadRink = false;
			Hulk();
			Destroy(coll.transform.gameObject);
			hulkTimer = PlayerPrefs.GetFloat("HulkDuration");
		}
		// A rink pickup turns hulk off and refills the rink, then toggles; see DeadRink.
		if (coll.transform.gameObject.tag == "bonusKatok") {
			Gosha_Hulk = false;
			timeRink = PlayerPrefs.GetFloat("KatokDuration");
			lifeRink = PlayerPrefs.GetInt("KatokLife");
			DeadRink();
			Destroy(coll.transform.gameObject);
		}
		
		//Jumps
		if (coll.transform.gameObject.tag == "jumps"){
			// The collider is turned off for the whole jump, so no triggers fire midair; the
			// current y becomes the landing height.
			Manager.GetComponent<Level_Manager>().colTramplin += 1;
			VelY = 6;
			gameObject.GetComponent<Collider2D>().enabled = false;
			PosY = transform.position.y;
			gameObject.GetComponent<GenerateOrder>().enabled = false;
			jump = true;
		}
		
		//Money
		if (coll.transform.gameObject.tag == "money"){
			// The coin's Money component gets anim set; the MoneyX2 pref value 1 gives 2 coins, 0
			// gives 1, and any other value gives none.
			coll.transform.gameObject.GetComponent<Money>().anim = true;
			
			if (Manager.GetComponent<Level_Manager>().sound == 1) {
				GetComponent<AudioSource>().PlayOneShot(Manager.GetComponent<Level_Manager>().getCoins);
			}
			
			//Moneyprefs for x2
			if (moneyX2 == 1){
				Manager.GetComponent<Level_Manager>().moneyGosha += 2;
			}
			else if (moneyX2 == 0){
				Manager.GetComponent<Level_Manager>().moneyGosha += 1;
			}
		}
		
		//Humans
		if (coll.transform.gameObject.tag == "Human" && deadRink == false){
		
			//position human
			tempPosHumans = coll.transform.position;
			
			// Random.Range(0, 100) gives 0 to 99, so 61 of 100 hits kill the human and 39 infect
			// it.
			int chance = Random.Range(0, 100);
			if (chance <= 60) {
				Manager.GetComponent<Level_Manager>().colHumans += 1;
				
				// The death sound is chosen by prefab clone name.
				if (coll.transform.gameObject.name == "Gray_Man(Clone)" || coll.transform.gameObject.name == "Lawyer(Clone)" || coll.transform.gameObject.name == "Policay(Clone)" || coll.transform.gameObject.name == "working01(Clone)") {
					if (Manager.GetComponent<Level_Manager>().sound == 1) {
						GetComponent<AudioSource>().PlayOneShot(Manager.GetComponent<Level_Manager>().MaleDeath);
					}
				}
				
				if (coll.transform.gameObject.name == "Girl01(Clone)") {
					Manager.GetComponent<Level_Manager>().colVelosiped += 1;
					if (Manager.GetComponent<Level_Manager>().sound == 1) {
						GetComponent<AudioSource>().PlayOneShot(Manager.GetComponent<Level_Manager>().FemaleDeath);
					}
				}
				
				if (coll.transform.gameObject.name == "Babka(Clone)") {
					if (Manager.GetComponent<Level_Manager>().sound == 1) {
						GetComponent<AudioSource>().PlayOneShot(Manager.GetComponent<Level_Manager>().FemaleDeath);
					}
					Manager.GetComponent<Level_Manager>().colBabul += 1;
				}
			
				// This type is not destroyed here; it plays its explosion animation and gives a
				// fixed 15 points.
				if (coll.transform.gameObject.name == "Thick01(Clone)") {
					Manager.GetComponent<Level_Manager>().colTolstak += 1;
					coll.transform.gameObject.GetComponent<Animator>().Play("thick_boom");
						
					Manager.GetComponent<Level_Manager>().score += 15;
					tempScore = 15;
					if (Manager.GetComponent<Level_Manager>().sound == 1) {
						GetComponent<AudioSource>().PlayOneShot(Manager.GetComponent<Level_Manager>().FattyBaseExplosion);
					}
				}
				else {
					// Spawns one blood and seven meat pieces at the human, then destroys it.
					Instantiate(blood2, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);
					Instantiate(meat1, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);
					Instantiate(meat2, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);
					Instantiate(meat2, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);
					Instantiate(meat1, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);
					Instantiate(meat1, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);
					Instantiate(meat1, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);
					Instantiate(meat2, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);
					Destroy(coll.gameObject);
					
					// The int Random.Range excludes its upper bound: 28 to 31 with the points
					// upgrade, else 55 to 74 with the money upgrade, else 13 to 24. The points
					// upgrade is checked first.
					if (Manager.GetComponent<Level_Manager>().upgradePointsX2) {
						int points = Random.Range(28, 32);
						Manager.GetComponent<Level_Manager>().score += points;
						tempScore = points;
					}
					else if (Manager.GetComponent<Level_Manager>().upgradeMoneyX2) {
						int points = Random.Range(55, 75);
						Manager.GetComponent<Level_Manager>().score += points;
						tempScore = points;
					}
					else{
						int points = Random.Range(13, 25);
						Manager.GetComponent<Level_Manager>().score += points;
						tempScore = points;
					}
				}
			}
			else{
				if (coll.transform.name != "working01(Clone)"){
					// The contamination effect is made a child of the human so it follows it;
					// working01 clones are never infected and give no points.
					GameObject instantiatedObject = Instantiate(Manager.GetComponent<Level_Manager>().Contamination, new Vector3 (coll.transform.position.x, coll.transform.position.y + 0.3f, coll.transform.position.z), coll.transform.rotation) as GameObject;
					instantiatedObject.transform.parent = coll.gameObject.transform;
					int points = Random.Range(28, 32);
					Manager.GetComponent<Level_Manager>().score += points;
					tempScore = points;
				}
				if (coll.transform.gameObject.name == "Policay(Clone)") {
					Manager.GetComponent<Level_Manager>().colZombieFromPolicay += 1;
				}
			}
		}
		// In rink mode every human hit is a kill worth a fixed 25; the name checks after Destroy
		// still work because Unity destroys objects at the end of the frame.
		if (coll.transform.gameObject.tag == "Human" && deadRink == true) {
			Manager.GetComponent<Level_Manager>().deadHumanKatok += 1;
			Manager.GetComponent<Level_Manager>().colHumans += 1;
			Instantiate(blood2, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);
			Instantiate(meat1, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);
			Instantiate(meat2, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);
			Instantiate(meat1, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);
			Instantiate(meat2, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);
			Instantiate(meat1, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);
			Instantiate(meat1, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);
			Destroy(coll.gameObject);
			
			tempScore = 25;
			Manager.GetComponent<Level_Manager>().score += 25;
			
			if (Manager.GetComponent<Level_Manager>().sound == 1) {
				GetComponent<AudioSource>().PlayOneShot(Manager.GetComponent<Level_Manager>().MaleDeath);
			}
			if (coll.transform.gameObject.name == "Thick01(Clone)") {
				Manager.GetComponent<Level_Manager>().colTolstak += 1;
				if (Manager.GetComponent<Level_Manager>().sound == 1) {
					GetComponent<AudioSource>().PlayOneShot(Manager.GetComponent<Level_Manager>().FattyExplosion[Random.Range(0, 3)]);
				}
			}
			if (coll.transform.gameObject.name == "working01(Clone)") {
				Manager.GetComponent<Level_Manager>().colJumpRab += 1;
			}
		}
		
		//Human active
		if (coll.transform.gameObject.tag == "Human"){
			// Starts the floating score label drawn in OnGUI.
			humA = true;
		}
		
		//trigger collider
		if (coll.transform.gameObject.tag == "Collider"){
			tempY = transform.position.y;
		}
		
		//Hulk
		if (coll.transform.gameObject.tag == "Block" && Gosha_Hulk == true){
			// In hulk mode a block turns on BlocksDestroy on its parent instead of ending the run.
			coll.transform.parent.gameObject.GetComponent<BlocksDestroy>().enabled = true;
			
			if (coll.transform.gameObject.name == "Beton") {
				Manager.GetComponent<Level_Manager>().colBetonBlock += 1;
			}
		}
		
		//Block
		if (coll.transform.gameObject.tag == "Block") {
			// Without rink, immortality, hulk or super acceleration, a block ends the run: this
			// script and the collider are turned off and GoshaDead is added.
			if (!deadRink && !timeImmortal && !Gosha_Hulk && !superAccelerator) {
				if (Manager.GetComponent<Level_Manager>().sound == 1) {
					//zombie sounds
					if (!GetComponent<AudioSource>().isPlaying) {
						GetComponent<AudioSource>().PlayOneShot(death_zombie[Random.Range(0, 3)]);
					}
					GetComponent<AudioSource>().PlayOneShot(fatality);
				}
				LifeGosha.text = "DEAD!";
				shadow1.SetActive(false);
				shadow2.SetActive(false);
				shadow3.SetActive(false);
				gameObject.GetComponent<Player_Control>().enabled = false;
				gameObject.AddComponent<GoshaDead>();
				gameObject.GetComponent<Collider2D>().enabled = false;
				gameObject.GetComponent<GenerateOrder>().enabled = false;
			}
			//katok enabled
			if (deadRink == true) {
				// In rink mode a block costs one rink hit, destroys the block's whole root, and
				// slows by 2.
				lifeRink -= 1;
				Destroy(coll.transform.root.gameObject);
				Gosha_speed -= 2;
			}
		}
		
		//EasyBlock
		if (coll.transform.gameObject.tag == "EasyBlock" || coll.transform.gameObject.tag == "Products") {
			if (Manager.GetComponent<Level_Manager>().sound == 1) {
				GetComponent<AudioSource>().PlayOneShot(unfatality);
			}
			// Cones and products always play a hit sound; in rink mode they are just removed.
			if (deadRink == true){
				Destroy(coll.gameObject);
			}
		}
		
		//world collider for gosha
		if (coll.transform.gameObject.tag == "ColliderDown") {
			// ColliderDown pushes the player down and ColliderUp pushes up, each with slowdown and
			// -0.3 speed, unless a protection mode is on.
			if (deadRink == false && timeImmortal == false && Gosha_Hulk == false && superAccelerator == false) {
				bumpDirection = 0;
				bump = true;
				aiVelY = 1;
				inhibition = true;
				acceleration = false;
				Gosha_speed -= 0.3f;
				if (Manager.GetComponent<Level_Manager>().sound == 1) {
					GetComponent<AudioSource>().PlayOneShot(unfatality);
				}
			}
		}
		
		if (coll.transform.gameObject.tag == "ColliderUp") {
			if (deadRink == false && timeImmortal == false && Gosha_Hulk == false && superAccelerator == false) {
				bumpDirection = 1;
				bump = true;
				aiVelY = 1;
				inhibition = true;
				acceleration = false;
				Gosha_speed -= 0.3f;
				if (Manager.GetComponent<Level_Manager>().sound == 1) {
					GetComponent<AudioSource>().PlayOneShot(unfatality);
				}
			}
		}
			
			//analize bump gosha
		if (coll.transform.gameObject.tag == "EasyBlock" && timeImmortal == false && deadRink == false && superAccelerator == false){
			//score conus
			Manager.GetComponent<Level_Manager>().colConus += 1;
			
			// A cone hit counts a cone, pushes in a random direction, resets speed to minimum if
			// it was at maximum, and swaps the cone for a copy with DestroyConus_jump. Hulk mode
			// still slows down but skips the push and the -0.3.
			bumpDirection = Random.Range(0, 2);
			//bump mechanics
			if (Gosha_Hulk == false){
				bump = true;
			}
			aiVelY = 1;
			inhibition = true;
			acceleration = false;
			if (Gosha_speed >= Gosha_max_speed) {
				Gosha_speed = Gosha_min_speed;
			}
			if (Gosha_Hulk == false){
				Gosha_speed -= 0.3f;
			}
			anima.Play("Gosha_run");
						
			//instantiate conus
			con = Instantiate (Conus, coll.transform.position, coll.transform.rotation) as GameObject;
			con.GetComponent<Renderer>().sortingOrder = coll.gameObject.GetComponent<Renderer>().sortingOrder;
			con.AddComponent<DestroyConus_jump>();
				//destroy conus from level
			Destroy(coll.gameObject);
		}
		
		// Products slow by 0.6 instead and hand the current speed to the product's GravityLow so
		// it moves away.
		if (coll.transform.gameObject.tag == "Products" && timeImmortal == false && deadRink == false && superAccelerator == false){
			bumpDirection = Random.Range(0, 2);
			if (Gosha_Hulk == false){
				bump = true;
			}
			aiVelY = 1;
			inhibition = true;
			acceleration = false;
			if (Gosha_speed >= Gosha_max_speed) {
				Gosha_speed = Gosha_min_speed;
			}
			if (Gosha_Hulk == false){
				Gosha_speed -= 0.6f;
			}
			anima.Play("Gosha_run");
			
			coll.gameObject.GetComponent<GravityLow>().aiVelY = Gosha_speed;
			coll.gameObject.GetComponent<GravityLow>().step = 3;
			coll.gameObject.GetComponent<GravityLow>().i = 1f;
			coll.gameObject.GetComponent<GravityLow>().rot = 0.1f;
		}

		//Bullet
		if (coll.transform.gameObject.tag == "Bullet" && timeImmortal == false) {
			if (Manager.GetComponent<Level_Manager>().sound == 1) {
				GetComponent<AudioSource>().PlayOneShot(unfatality);
			}
			Life -= 1;
			if (Life < 1) {
				LifeGosha.text = "DEAD!";
				Instantiate(blood2, new Vector3(transform.position.x, transform.position.y + 0.2f, transform.position.z), transform.rotation);
				Destroy(gameObject);
			}
		}
	}
	/// <summary>
	/// OnGUI can run several times per frame, so the label timers only advance on Repaint events.
	/// </summary>
	void OnGUI () {
		//Text for life
		LifeGosha.text = "Life: " + Life.ToString();
		Rink.text = "X: " + lifeRink.ToString() + " R";
		
		if (humA && Event.current.type == EventType.Repaint) {
			timeScoreA -= 1 * Time.deltaTime;
			
			Vector3 screenPos;
			if (timeScoreA >= 0){
				screenPos = Camera.main.WorldToScreenPoint (tempPosHumans);
				// The label rises 50 px and fades 0.6 per second for 3 s. Reset alpha is 2, so it
				// stays fully visible for about 1.7 s before fading.
				currentPosText += 50 * Time.deltaTime;
				
				alpha -= 0.6f * Time.deltaTime;
				guiStyle.normal.textColor = new Color (1f, 1f, 1f, alpha);
				
				GUI.Label (new Rect (screenPos.x, Screen.height - screenPos.y - currentPosText, 300, 100), tempScore.ToString(), guiStyle);
			}
			else{
				// The label is reset for the next hit.
				humA = false;
				currentPosText = 80f;
				alpha = 2f;
				timeScoreA = 3f;
			}
		}
	}
}
