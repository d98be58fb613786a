/*
 * Moves an ally through a level in stages kept in counter. In stages 1 to 5 it runs to a waypoint,
 * crouches facing its ENn enemy, and switches that enemy from patrolEnemy_level1 to EnemyMove1
 * behaviour. It also shows a camera and an indicator. When that EnemyMove1 becomes null, it swaps
 * lights, restores the main camera, resets SniperScript.counter and advances. Stages 6 and 7 run
 * at a fixed speed, and reaching target7 records level completion. The static playerHealth drives
 * the death handling and the health column in OnGUI.
 */
using UnityEngine;

[System.Serializable]
public class Spotter : MonoBehaviour {

	 public Transform target;
	 bool target1_bool;
	public GameObject light1;

	 public Transform target2;
	 bool target2_bool;
	public GameObject light2;

	 public Transform target3;
	 bool target3_bool;
	public GameObject light3;

	 public Transform target4;
	 bool target4_bool;
	public GameObject light4;

	 public Transform target5;
	 bool target5_bool;
	public GameObject light5;

	 public Transform target6;
	 bool target6_bool;

	 public Transform target7;
	 bool target7_bool;

	public GameObject cam;
	public GameObject cam1;
	public GameObject cam2;
	public GameObject cam3;
	public GameObject cam4;
	public GameObject cam5;
	public GameObject sound;
	public GameObject spotlight;
	public GameObject fps;
	Animator anim;
	Animation anim1;
	/// <summary>
	/// Holds the current stage of the route, 1 to 7; each stage's blocks in Update run only while
	/// counter holds that stage's number.
	/// </summary>
	int counter =1;
	Transform _me;

	public float speed;
	 public float tempspeed;
	public float localSpeed = 4.0f;
	public float attackdis;
	public Transform player;
	public Transform playerForDist;
	bool DeathSound = true;

	/// <summary>
	/// This is static, so every Spotter and any other script share one value, and each Start resets
	/// it to 500.
	/// </summary>
	public static int enemyHealth;
	public AudioClip Enemy_DieSound;
	public GameObject EnemyDestroy;

	public GameObject indi;
	public GameObject indi1;
	public GameObject indi2;
	public Texture healthbar;
	public GameObject indi3;
	public GameObject indi4;
	public Transform EN1;
	public Transform EN2;
	public Transform EN3;
	public Transform EN4;
	public Transform EN5;
	public EnemyMove1 enemy;
	public EnemyMove1 enemy1;
	public EnemyMove1 enemy2;
	public EnemyMove1 enemy3;
	public EnemyMove1 enemy4;

	public patrolEnemy_level1 terror1;
	public patrolEnemy_level1 terror2;
	public patrolEnemy_level1 terror3;
	public patrolEnemy_level1 terror4;
	public patrolEnemy_level1 terror5;
	
	/// <summary>
	/// Other scripts can read these static flags; Start clears all three, start_attack sets
	/// sound11, and reaching target7 sets pass.
	/// </summary>
	public static bool sound11;
	public static bool sound2;
	public static bool pass;

	void Start()
	{
		counter = 1;
		target1_bool = true;
		target2_bool = true;
		target3_bool = true;
		target4_bool = true;
		target5_bool = true;
		target6_bool = true;
		target7_bool = true;
		pass = false;
		isGameOver = false;
		cam1.SetActive(false);
		cam2.SetActive(false);
		cam4.SetActive(false);
		cam3.SetActive(false);
		cam5.SetActive(false);
		sound.SetActive(true);
		sound11 = false;
		sound2 = false;
		indi.SetActive(false);
		indi1.SetActive(false);
		indi2.SetActive(false);
		indi3.SetActive(false);
		indi4.SetActive(false);

		// playerHealth uses a 0 to 1000 scale, while currentHealth starts at 100, which OnGUI
		// reads as a percentage while health is full.
		enemyHealth = 500;
		playerHealth = 1000;
		currentHealth = 100;
		clockFGMaxWidth = clockFG.width;
		player = GameObject.FindWithTag("Player").transform;
		playerForDist = GameObject.FindWithTag ("Player").transform;

		anim = GetComponent<Animator>();
		anim1 = GetComponent<Animation>();
		if (!_me) _me = transform;
		// Health bar sizes use the screen size read here. btnHealthX is based on height, not width.
		SW = Screen.width;
		SH  = Screen.height;
		btnHealthWidth = SW * 0.332f;
		btnHealthHeight  = SH * 0.043f;
		btnHealthX = SH * 0.13f;
		btnHealthY = SH * 0.048f;
	}

	/// <summary>
	/// This is invoked by name 19 s after stage 1 reaches its waypoint. It acts only while terror1
	/// still exists, handing that enemy from patrol to the EnemyMove1 held in enemy.
	/// </summary>
	public void start_attack()
	{
		if (terror1 != null) 
		{
			enemy.enabled = true;
			terror1.enabled = false;
			sound11 = true;
		} 
	}

	void Update()
	{
		// This runs on each frame that health is zero or below: it stores "lead" as 1, plays the
		// die clip once, requests Dead_2 and sets isGameOver.
		if (playerHealth <= 0)
		{
			PlayerPrefs.SetInt("lead",1);

			if(DeathSound==true)
			{
				if(PlayerPrefs.GetString("Sound Status")=="True")
					GetComponent<AudioSource>().PlayOneShot(Enemy_DieSound,20.0f);
				DeathSound = false;
			}
			
			GetComponent<Animation>().Play("Dead_2");
			isGameOver = true;
			Destroy(EnemyDestroy,2.5f);
		}
		// While Dead_2 plays, the Rigidbody is frozen and every stage block below is skipped.
		if(anim1.IsPlaying ("Dead_2"))
		{
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
		}
		else
		{
			if(counter == 1 && target1_bool == true)
			{
				print("Counter 1");
				float step= speed * Time.deltaTime;
			    // MoveTowards never overshoots and lands on the target once it is within one step;
			    // for example, speed 3 at 60 fps covers 0.05 units per frame. Landing exactly lets
			    // the arrival test below become true.
			    transform.position = Vector3.MoveTowards(transform.position, target.position, step);  
			    GetComponent<Animation>().Play("Run_Forward_Weapon");
				_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(target.position - _me.position), Time.deltaTime*9);	
	    		_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0.0f);
				var movement = _me.TransformDirection (0.0f, 0.0f, localSpeed);
				// The Rigidbody is also pushed along its facing at localSpeed, on top of the
				// MoveTowards step above.
				GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + movement*Time.deltaTime);
			}
			// This arrival test ignores counter and needs only target1_bool to still be true.
			if(transform.position == target.transform.position  && target1_bool == true)
			{
				print("Reached target1");
				
				target1_bool = false;
			}
			if(counter == 1 && target1_bool == false)
			{
				transform.LookAt(EN1);
				GetComponent<Animation>().Play("Idle_Crouch_Aim");
				if (terror1 != null) 
				{
					// Invoke is issued on each frame this stage lasts while terror1 exists, so
					// start_attack is queued once per frame, each 19 s after its own frame.
					Invoke("start_attack",19);
					indi.SetActive(true);
				} 
				// A destroyed Unity object compares equal to null, and that comparison is how this
				// stage learns its enemy is gone.
				if(enemy == null)
				{
					light1.SetActive(false);
					light2.SetActive(true);
					counter = 2;
					spotlight.SetActive(false);
					SniperScript.counter = 0;
					GetComponent<Rigidbody>().isKinematic = false;
				}
				// This runs after the block above, so the body is kinematic at the end of every
				// frame spent in this stage.
				GetComponent<Rigidbody>().isKinematic = true;
			}
			
			
			
			
			if(counter == 2 && target2_bool == true)
			{
				float step= speed * Time.deltaTime;
			    transform.position = Vector3.MoveTowards(transform.position, target2.position, step);  
			    GetComponent<Animation>().Play("Run_Forward_Weapon");
				_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(target2.position - _me.position), Time.deltaTime*9);	
	    		_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0.0f);
				var movement = _me.TransformDirection (0.0f, 0.0f, localSpeed);
				GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + movement*Time.deltaTime);
			}
			if(transform.position == target2.transform.position  && target2_bool == true)
			{
				target2_bool = false;
				GetComponent<Animation>().Play("Idle_Crouch_Aim");
				
			}
			if(counter == 2 && target2_bool == false)
			{
				transform.LookAt(EN2);
				// Stages 2 to 5 switch at once, with no delay: the patrol script goes off, and
				// this stage's camera, indicator and EnemyMove1 go on. This repeats every frame
				// while terror2 exists.
				if (terror2 != null) 
				{
					terror2.enabled = false;
					cam1.SetActive(true);
					cam.SetActive(false);
					indi1.SetActive(true);
					enemy1.enabled = true;
				} 
				// Leaving the stage restores the main camera, turns this stage's light off and
				// turns the next one on.
				if(enemy1 == null)
				{
					light2.SetActive(false);
					light3.SetActive(true);
					cam.SetActive(true);
					cam1.SetActive(false);
					counter = 3;
					SniperScript.counter = 0;
					GetComponent<Rigidbody>().isKinematic = false;
				}	
				GetComponent<Rigidbody>().isKinematic = true;
			}
			
			
			
			if(counter == 3 && target3_bool == true)
			{
				float step= speed * Time.deltaTime;
			    transform.position = Vector3.MoveTowards(transform.position, target3.position, step);  
			    GetComponent<Animation>().Play("Run_Forward_Weapon");
				_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(target3.position - _me.position), Time.deltaTime*9);	
	    		_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0.0f);
				var movement = _me.TransformDirection (0.0f, 0.0f, localSpeed);
				GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + movement*Time.deltaTime);
			}
			// From stage 3 on, the arrival test does not check the stage flag, so standing on this
			// waypoint keeps target3_bool false.
			if(transform.position == target3.transform.position)
				target3_bool = false;
			if(counter == 3 && target3_bool == false)
			{
				transform.LookAt(EN3);
				GetComponent<Animation>().Play("Idle_Crouch_Aim");
				if (terror3 != null) {
					terror3.enabled = false;
					cam2.SetActive(true);
					cam.SetActive(false);
					indi2.SetActive(true);
					enemy2.enabled = true;

				} 
				if(enemy2 == null)
				{
					light3.SetActive(false);
					light4.SetActive(true);
					cam.SetActive(true);
					cam2.SetActive(false);
					counter = 4;
					SniperScript.counter = 0;
					GetComponent<Rigidbody>().isKinematic = false;
				}
				GetComponent<Rigidbody>().isKinematic = true;
			}
			
			
			
			if(counter == 4 && target4_bool == true)
			{
				float step= speed * Time.deltaTime;
			    transform.position = Vector3.MoveTowards(transform.position, target4.position, step);  
			    GetComponent<Animation>().Play("Run_Forward_Weapon");
				_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(target4.position - _me.position), Time.deltaTime*9);	
	    		_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0.0f);
				var movement = _me.TransformDirection (0.0f, 0.0f, localSpeed);
				GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + movement*Time.deltaTime);
			}
			
			if(transform.position == target4.transform.position)
				target4_bool = false;
			
			if(counter == 4 && target4_bool == false)
			{
				transform.LookAt(EN4);
				GetComponent<Animation>().Play("Idle_Crouch_Aim");
				if (terror4 != null) {
					terror4.enabled = false;
					cam3.SetActive(true);
					cam.SetActive(false);
					indi3.SetActive(true);
					enemy3.enabled = true;
				} 
				if(enemy3 == null)
				{
					light4.SetActive(false);
					light5.SetActive(true);
					cam3.SetActive(false);
					cam.SetActive(true);
					counter = 5;
					SniperScript.counter = 0;
					GetComponent<Rigidbody>().isKinematic = false;
				}
				GetComponent<Rigidbody>().isKinematic = true;
			}
			
			
			
			if(counter == 5 && target5_bool == true)
			{
				float step= speed * Time.deltaTime;
			    transform.position = Vector3.MoveTowards(transform.position, target5.position, step);  
			    GetComponent<Animation>().Play("Run_Forward_Weapon");
				_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(target5.position - _me.position), Time.deltaTime*9);	
	    		_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0.0f);
				var movement = _me.TransformDirection (0.0f, 0.0f, localSpeed);
				GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + movement*Time.deltaTime);
			}
			if(transform.position == target5.transform.position)
				target5_bool = false;
			
			if(counter == 5 && target5_bool == false)
			{
				transform.LookAt(EN5);
				GetComponent<Animation>().Play("Idle_Crouch_Aim");
				// Stage 5 turns the sound object off as soon as the ally reaches its waypoint,
				// before its enemy is handled.
				sound.SetActive(false);
				if (terror5 != null) {
					terror5.enabled = false;
					cam4.SetActive(true);
					cam.SetActive(false);
					indi4.SetActive(true);
					enemy4.enabled = true;
				} 
			if(enemy4 == null)
				{
					light5.SetActive(false);
					counter = 6;
					cam4.SetActive(false);
					cam.SetActive(true);
					SniperScript.counter = 0;
					GetComponent<Rigidbody>().isKinematic = false;
				}
				GetComponent<Rigidbody>().isKinematic = true;
			}
			
			
			// Stages 6 and 7 use a fixed 5 units per second for both the step and the forward
			// push, instead of speed and localSpeed.
			if(counter == 6 && target6_bool == true)
			{
				float step= 5 * Time.deltaTime;
			    transform.position = Vector3.MoveTowards(transform.position, target6.position, step);  
			    GetComponent<Animation>().Play("Run_Forward_Weapon");
				_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(target6.position - _me.position), Time.deltaTime*9);	
	    		_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0.0f);
				var movement = _me.TransformDirection (0.0f, 0.0f, 5.0f);
				GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + movement*Time.deltaTime);
			}
			// Arrival at target6 is not gated by counter; it advances to stage 7 itself, swapping
			// cam for cam5 and hiding fps.
			if(transform.position == target6.transform.position)
			{
				target6_bool = false;
				GetComponent<Animation>().Play("Idle_Crouch_Aim");
				counter = 7;
				cam.SetActive(false);
				cam5.SetActive(true);
				fps.SetActive(false);

				GetComponent<Rigidbody>().isKinematic = true;
			}

				if(counter == 7 && target7_bool == true)
				{
					float step= 5 * Time.deltaTime;
					transform.position = Vector3.MoveTowards(transform.position, target7.position, step);  
					GetComponent<Animation>().Play("Run_Forward_Weapon");
					_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(target7.position - _me.position), Time.deltaTime*9);	
					_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0.0f);
					var movement = _me.TransformDirection (0.0f, 0.0f, 5.0f);
					GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + movement*Time.deltaTime);
				}
				// Reaching target7 ends the level: pass becomes true, and both completion keys are
				// written to PlayerPrefs on each frame the ally stands there.
				if(transform.position == target7.transform.position)
				{
					target7_bool = false;
					GetComponent<Animation>().Play("Idle_Crouch_Aim");
					pass = true;
					PlayerPrefs.SetInt("Level1Completed", 1);
					PlayerPrefs.SetString("level1cleared","true");
					GetComponent<Rigidbody>().isKinematic = true;
				}
			}
		}
	
	public GUISkin guiSkin;
	/// <summary>
	/// This is static and set to 1000 by Start; Update and OnGUI both read it.
	/// </summary>
	public static float playerHealth;
	
	float btnHealthX;
	public float a = 2;
	float btnHealthY;
	float btnHealthWidth;
	float btnHealthHeight ;
	float newBarWidth;

	public Texture clockBG ;
	public Texture clockFG ;
	float SW  ;
	float SH ;
	float clockBGWidth ;
	public float currentHealth ;
	public float clockFGMaxWidth ;
	public bool isPause = false;
	public Texture Paused;
	
	public AudioClip buttonClick;
	public Texture texPause;
	public static bool isGameOver;
	
	
	public  void OnGUI()
    {
 		GUI.skin = guiSkin;
		GUI.depth =0;
		// Nothing is drawn for health above 1000 or below 0.
		if(playerHealth <= 1000 && playerHealth>=0)
		{
			clockBGWidth = Screen.width * 0.292f/10 ;
			if(playerHealth>0)
			{
				// At exactly full health, the width comes from currentHealth, which Start sets to
				// 100, so it is the full btnHealthWidth/1.5. Below full, currentHealth copies
				// playerHealth; for example, 500 with SW 1920 gives 0.5 × 637.44 / 1.5 ≈ 212.5.
				if(playerHealth == 1000)
				{
					newBarWidth = ((currentHealth/100) * btnHealthWidth/1.5f);
					clockBGWidth = newBarWidth;
			}
			else
			{
				currentHealth = playerHealth;
				newBarWidth = ((currentHealth/1000) * btnHealthWidth/1.5f);
			}
				if(playerHealth>0){
					// This draws one segment per 50 health, plus one, stacked upward from 0.9 of
					// screen height with no gaps. For example, 500 health gives i from 0 to 10, so
					// 11 segments, each SH*0.01 tall, or 10.8 px on a screen 1080 px high.
					for(int i = 0; i <=playerHealth/50; i++){
						GUI.DrawTexture(new Rect (SW*0.05f,SH*0.9f+10*i*-SH*0.001f,SW*0.0312f,SH*0.01f),clockFG);}
				}
			}
		}
    }
}
