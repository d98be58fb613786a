/*
 * Runs a scripted character through up to eight stages, walking to a waypoint, crouching to face a
 * terror transform, and switching one patrol enemy to its attack script with its own camera,
 * spotlights and indicator. The stage is held in counter, and Update advances it once the stage's
 * attack component compares equal to null, which in Unity also holds after that component is
 * destroyed. Static flags such as wait, track, isPause, isGameOver and enemyHealth are shared with
 * other scripts. Start resets them, and those scripts also read the PlayerPrefs target keys. OnGUI
 * draws the enemy health stack and the pause button.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class Spotter2: MonoBehaviour 
{
public Texture clockFG;
/// <summary>
/// Set in OnGUI and then either overwritten or left unused for drawing; the drawn bar is built from
/// stacked segments instead.
/// </summary>
private float clockBGWidth;
private float newBarWidth;

public float currentHealth;
/// <summary>
/// Start sets this to a third of the screen width, and OnGUI scales the health bar width against
/// two thirds of this value.
/// </summary>
private float btnHealthWidth;


/// <summary>
/// Each flag starts true and drops to false once the character stands exactly on its waypoint,
/// which switches that stage from walking to holding position.
/// </summary>
private bool target1_bool;
private bool target2_bool;
private bool target3_bool;
private bool target4_bool;
private bool target5_bool;
private bool target6_bool;
private bool target7_bool;


// Player Game Objects in Ladder.

public GameObject ladder;
public GameObject Spotter_ply;

public GameObject Heli_camera;

// First Step

public patrolEnemy1 Petrol1_Eny;
/// <summary>
/// Latches the stage-one switch from patrol to attack, so it runs once rather than every frame.
/// </summary>
private bool Petrol1_bool;
public patrolEnemy Attack_1_Eny;

// Second Step

public patrolEnemy1 Petrol2_Eny;
public patrolEnemy Attack_2_Eny;

//Third Step

public patrolEnemy1 Petrol3_Eny;
public patrolEnemy Attack_3_Eny;

// Fourth Step

public patrolEnemy1 Petrol4_Eny;
public patrolEnemy Attack_4_Eny;

// Fifth Step

public patrolEnemy1 Petrol5_Eny;
public patrolEnemy Attack_5_Eny;

// Sixth Step

public patrolEnemy1 Petrol6_Eny;
public patrolEnemy Attack_6_Eny;


	public	Transform terror1;
	public	Transform terror2;
	public Transform terror3;
	public	Transform terror4;
	public	Transform terror5;
	public	Transform terror6;
	
	public	Transform target;
	public	Transform target2;
	public	Transform target3;
	public	Transform target4;
	public	Transform target5;
	public	Transform target6;
	public	Transform target7;
	public	Transform target8;
	
	public GameObject spotlight1;
	public GameObject spotlight2;
	public GameObject spotlight3;
	public GameObject spotlight4;
	public GameObject spotlight5;

	Animation anim1;
	private Animator anim;
	/// <summary>
	/// Current stage from 1 to 8; Update checks each stage block in order, so an advance made in
	/// one block can take effect later in the same frame.
	/// </summary>
	int counter =1;
	
	public AudioClip startSound;
	public AudioClip startSound1;
	
	Transform _me;
	
	public float speed;

	public	float tempspeed;
	public 	float localSpeed = 4.0f;
	public float attackdis;
	public Transform player;
		public Transform playerForDist;
	/// <summary>
	/// Latch so the death sound plays once even though the death branch runs every frame while
	/// enemyHealth stays at or below zero.
	/// </summary>
	bool DeathSound=true;	

	[System.NonSerialized]
	public static int enemyHealth;
	public AudioClip Enemy_DieSound;
	
	public GameObject indi;
	
// Indicator GameObjects

public GameObject Eny1_Indi;
public GameObject Eny2_Indi;
public GameObject Eny3_Indi;
public GameObject Eny4_Indi;
public GameObject Eny5_Indi;
public GameObject Eny6_Indi;

[System.NonSerialized]
public static bool sound11 = false;
[System.NonSerialized]
public static bool sound2 = false;


[System.NonSerialized]
public static bool attack = false;
[System.NonSerialized]

public static bool track = false;
[System.NonSerialized]
public static bool track1 = false;
	
/// <summary>
/// Keeps track1 from being raised more than once; after the first stage-two frame it is 1.
/// </summary>
public int Countertrack;

	public GameObject cam;
	public GameObject cam1;
	public GameObject cam2;
	public GameObject cam3;
	public GameObject cam4;
	public GameObject cam5;
	public GameObject cam6;

	public GameObject mission;
	public GameObject fps;
	public GameObject heli;
	public GameObject soldier;
	public GameObject stairs;
	public GameObject heli1;
	public GameObject snipper2;
	public GameObject heli2;
	public GameObject expo;
	
	public GameObject EnemyDestroy;
	
	[System.NonSerialized]
	public static bool wait = false;
	public bool pass = false;
	
	private float SW,SH;
	[System.NonSerialized]
	public static bool isPause = false;
	public GUISkin guiSkin;
	public Texture Paused;

	public AudioClip buttonClick;

	public Texture texPause;

	[System.NonSerialized]
	public static bool isGameOver = false;
	
/// <summary>
/// Repeats the field initialisers so the defaults hold however the component is created.
/// </summary>
public Spotter2()
{
	
	localSpeed = 4.0F;
	counter = 1;
	DeathSound = true;

}

/// <summary>
/// Stays false until start_attack runs, which is the gate for the first attack stage.
/// </summary>
private bool start_attack_bool;

public virtual void Start()
{
	start_attack_bool = false;
	// SW and SH are read once here, and every GUI rect in this class scales from them.
	SW = Screen.width;
	SH = Screen.height;
	
	// For example, a 1000-pixel-wide screen gives 332, so the full bar width in OnGUI is 332 /
	// 1.5, about 221.
	btnHealthWidth = SW*0.332f;
	
	currentHealth = 100;

Petrol1_bool = false;

Petrol1_Eny.enabled = true;
Petrol2_Eny.enabled = true;
Petrol3_Eny.enabled = true;
Petrol4_Eny.enabled = true;
Petrol5_Eny.enabled = true;
Petrol6_Eny.enabled = true;

Attack_1_Eny.enabled = false;
Attack_2_Eny.enabled = false;
Attack_3_Eny.enabled = false;
Attack_4_Eny.enabled = false;
Attack_5_Eny.enabled = false;
Attack_6_Eny.enabled = false;



// Clears the arrival markers for six stages; stage seven writes no key.
PlayerPrefs.SetInt("target1",0);
PlayerPrefs.SetInt("target2",0);
PlayerPrefs.SetInt("target3",0);
PlayerPrefs.SetInt("target4",0);
PlayerPrefs.SetInt("target5",0);
PlayerPrefs.SetInt("target6",0);
	target1_bool = true;
	target2_bool = true;
	target3_bool = true;
	target4_bool = true;
	target5_bool = true;
	target6_bool = true;
	target7_bool = true;

// These statics outlive scene reloads, so each must be reset here or the previous run's pause,
// game-over or tracking state would carry over.
wait = false;
isPause = false;
isGameOver = false;


cam1.SetActive(false);
cam2.SetActive(false);
cam3.SetActive(false);
cam4.SetActive(false);
cam5.SetActive(false);
cam6.SetActive(false);
mission.SetActive(false);

track = false;
track1 = false;

attack = false;

snipper2.SetActive(false);
expo.SetActive(false);

spotlight1.SetActive(false);
spotlight2.SetActive(false);
spotlight3.SetActive(false);
spotlight4.SetActive(false);
spotlight5.SetActive(false);

sound11 = false;
sound2 = false;

Eny1_Indi.SetActive(false);
Eny2_Indi.SetActive(false);
Eny3_Indi.SetActive(false);
Eny4_Indi.SetActive(false);
Eny5_Indi.SetActive(false);
Eny6_Indi.SetActive(false);

// OnGUI draws the bar only while the value is between 0 and 1000, so 1000 is the full value.
enemyHealth = 1000;

anim = GetComponent<Animator>();
anim1 = GetComponent<Animation>();

	// _me caches the transform that the per-stage rotation code turns toward each waypoint.
	if(!_me) _me = transform;
}

/// <summary>
/// Called only through Invoke, 12 seconds after the character reaches the first waypoint.
/// </summary>
public void start_attack()
{
	start_attack_bool = true;
}

public virtual void Update () 
{		
	// The death branch does not return early, so the rest of Update still runs each frame after
	// death.
	if(enemyHealth<=0)
	{
		if(DeathSound)
		{
		// The sound plays only when the stored setting string is exactly "True".
		if(PlayerPrefs.GetString("Sound Status") == "True")
		audio.PlayOneShot(Enemy_DieSound,20);

		DeathSound =false;
		}
		gameObject.animation.Play("Dead_2");
		isGameOver = true;
		Object.Destroy(EnemyDestroy, 2.5f);
	}

	// While the death clip plays, the body is frozen and all stage logic is skipped.
	if(anim1.IsPlaying("Dead_2"))
	{
		rigidbody.constraints = RigidbodyConstraints.FreezeAll;
	}
	else
	{
			
	// Walking Animation Begin.

		if(counter == 1 && target1_bool == true)
		{
	       // MoveTowards never overshoots: when the step exceeds the remaining distance it lands
	       // exactly on the target, which lets the equality check below fire.
	       float usedSpeed = speed *Time.deltaTime;
	     transform.position = Vector3.MoveTowards(transform.position, target.position, usedSpeed);	
		   gameObject.animation.Play("Run_Forward_Aim");	
		    _me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation (target.position - _me.position), Time.deltaTime * 9);
			// Dropping the pitch and roll keeps the character upright while it turns to face a
			// waypoint above or below it.
			_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0);
			var direction = _me.TransformDirection(0, 0, localSpeed);
			  // An extra forward push of localSpeed (4 by default) units per second is added to
			  // the MoveTowards step.
			  rigidbody.MovePosition (rigidbody.position + ( direction) * Time.deltaTime);
			  rigidbody.isKinematic = true;
		}		
		
		if(transform.position == target.transform.position && target1_bool == true)
		{
		// Stage one waits 12 seconds after arrival before start_attack lets the attack begin.
		Invoke("start_attack",12);
			PlayerPrefs.SetInt("target1",1);
		target1_bool = false;
		}
// Orientation towards Terrotist1.
	
if(counter == 1 && target1_bool == false)
		{
			gameObject.animation.Play("Idle_Crouch_Aim");	
			gameObject.transform.LookAt(terror1);	

			// The stage-one switch needs all three conditions: the patrol reference exists, the
			// switch has not run yet, and the 12-second timer has fired.
			if(Petrol1_Eny != null && Petrol1_bool == false && start_attack_bool == true)
			{
				
				
				
				Attack_1_Eny.enabled = true;
					Petrol1_Eny.enabled = false;
					wait = true;
				
				cam.SetActive(false);
				cam1.SetActive(true);
				
				spotlight1.SetActive(true);
				
				Eny1_Indi.SetActive(true);
			
				Petrol1_bool = true;

			}
			
			// Stage one ends when the attack script is gone; the main camera returns, the track
			// flag is raised for other scripts, and the sniper counter is reset.
			if(Attack_1_Eny == null)
			{
	wait = false;
	
track = true;
	
	cam1.SetActive(false);
 cam.SetActive(true);

 SniperScript.counter = 0;
counter = 2;
rigidbody.isKinematic = false;
			}
	
				// This runs every waiting frame, so the isKinematic false set just above is
				// replaced by true before physics runs.
				rigidbody.isKinematic = true;
	
				 }		
	
if(counter == 2 && target2_bool == true)
		{
	       float usedSpeed = speed *Time.deltaTime;
	     transform.position = Vector3.MoveTowards(transform.position, target2.position, usedSpeed);	
		   gameObject.animation.Play("Run_Forward_Aim");	
		    _me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation (target2.position - _me.position), Time.deltaTime * 9);
			_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0);
			var direction1 = _me.TransformDirection(0, 0, localSpeed);
			  rigidbody.MovePosition (rigidbody.position + ( direction1) * Time.deltaTime);
		}		
		
		if(transform.position == target2.transform.position && target2_bool == true)
		{
		print("reached target 2");
				PlayerPrefs.SetInt("target2",1);
		target2_bool = false;
		}
		// Orientation towards Terrotist2.
	
if(counter == 2 && target2_bool == false)
		{

		gameObject.animation.Play("Idle_Crouch_Aim");	
			gameObject.transform.LookAt(terror2);

			// There is no run-once latch in this stage, so every frame with a live patrol
			// reference repeats the switch and queues another delay call.
			if(Petrol2_Eny != null)
			{
			print("Petrol 2 eny != Null");
				
				Attack_2_Eny.enabled = true;
					Petrol2_Eny.enabled = false;
					// wait is raised 1.5 seconds later through delay() rather than at once as in
					// stage one.
					Invoke("delay",1.5f);
				
	cam2.SetActive(true); 
 cam.SetActive(false);
	// track1 is raised only on the first such frame, because Countertrack becomes 1 straight away.
	if(Countertrack == 0)
	{
		track1 = true;
		Countertrack =1;
	}
			Eny2_Indi.SetActive(true);
			
			spotlight2.SetActive(true);
			spotlight3.SetActive(true);

			}    
			
			// When stage two ends, the mission object is shown in addition to the camera swap.
			if(Attack_2_Eny == null)
			{   
			print("Attack2 == Null");
			mission.SetActive(true);
				cam2.SetActive(false); 
				cam.SetActive(true);
				wait = false;
				
				rigidbody.isKinematic = false;
				counter = 3;
				rigidbody.isKinematic = false;
			}
				// Stage two also freezes every position and rotation axis, and nothing in this
				// class clears that constraint afterwards.
				rigidbody.constraints = RigidbodyConstraints.FreezeAll;
	
				rigidbody.isKinematic = true;
	
				 }
		
if(counter == 3 && target3_bool == true)
		{
	       float usedSpeed = speed *Time.deltaTime;
	     transform.position = Vector3.MoveTowards(transform.position, target3.position, usedSpeed);	
		   gameObject.animation.Play("Run_Forward_Aim");	
		    _me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation (target3.position - _me.position), Time.deltaTime * 9);
			_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0);
			var direction2 = _me.TransformDirection(0, 0, localSpeed);
			  rigidbody.MovePosition (rigidbody.position + ( direction2) * Time.deltaTime);
		}		
		
		if(transform.position == target3.transform.position && target3_bool == true)
		{
			PlayerPrefs.SetInt("target3",1);
		target3_bool = false;
		}
		// Orientation towards Terrotist3.
	
if(counter == 3 && target3_bool == false)
		{

		gameObject.animation.Play("Idle_Crouch_Aim");	
			gameObject.transform.LookAt(terror3);

			if(Petrol3_Eny != null)
			{
			Invoke("delay",1.5f);
						
				Attack_3_Eny.enabled = true;
					Petrol3_Eny.enabled = false;
				
	cam3.SetActive(true);
 cam.SetActive(false);
 
		Eny3_Indi.SetActive(true);
		
		// Stages three, four and five all light the same two spotlights.
		spotlight4.SetActive(true);	
		spotlight5.SetActive(true);	

			}   

			
			if(Attack_3_Eny == null)
			{	
				wait = false;
				
				
				cam3.SetActive(false);
			    cam.SetActive(true);

			    SniperScript.counter = 0;
				counter = 4;
				rigidbody.isKinematic = false;
			}
	
			rigidbody.isKinematic = true;
			 }
		
if(counter == 4 && target4_bool == true)
		{
	       float usedSpeed = speed *Time.deltaTime;
	     transform.position = Vector3.MoveTowards(transform.position, target4.position, usedSpeed);	
		   gameObject.animation.Play("Run_Forward_Aim");	
		    _me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation (target4.position - _me.position), Time.deltaTime * 9);
			_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0);
			var direction3 = _me.TransformDirection(0, 0, localSpeed);
			  rigidbody.MovePosition (rigidbody.position + ( direction3) * Time.deltaTime);
		}		
		
		if(transform.position == target4.transform.position && target4_bool == true)
		{
			PlayerPrefs.SetInt("target4",1);
		target4_bool = false;
		}
		// Orientation towards Terrotist4.
	
if(counter == 4 && target4_bool == false)
		{

		gameObject.animation.Play("Idle_Crouch_Aim");	
			gameObject.transform.LookAt(terror4);

			if(Petrol4_Eny != null)
			{
			Invoke("delay",1.5f);
				Attack_4_Eny.enabled = true;
					Petrol4_Eny.enabled = false;
				
	cam4.SetActive(true);
 cam.SetActive(false);

		Eny4_Indi.SetActive(true);
		
		spotlight4.SetActive(true);	
		spotlight5.SetActive(true);	

			}    

			
			if(Attack_4_Eny == null)
			{
				wait = false;

			
				cam4.SetActive(false);
 cam.SetActive(true);


 SniperScript.counter = 0;
counter = 5;
rigidbody.isKinematic = false;
			}
	
			
				rigidbody.isKinematic = true;
				 }
						
if(counter == 5 && target5_bool == true)
		{
	       float usedSpeed = speed *Time.deltaTime;
	     transform.position = Vector3.MoveTowards(transform.position, target5.position, usedSpeed);	
		   gameObject.animation.Play("Run_Forward_Aim");	
		    _me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation (target5.position - _me.position), Time.deltaTime * 9);
			_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0);
			var direction4 = _me.TransformDirection(0, 0, localSpeed);
			  rigidbody.MovePosition (rigidbody.position + ( direction4) * Time.deltaTime);
		}		
		
		if(transform.position == target5.transform.position && target5_bool == true)
		{
			PlayerPrefs.SetInt("target5",1);
		target5_bool = false;
		}
		// Orientation towards Terrotist5.
	
	if(counter == 5 && target5_bool == false)
		{

		gameObject.animation.Play("Idle_Crouch_Aim");	
			gameObject.transform.LookAt(terror5);

			if(Petrol5_Eny != null)
			{
				Invoke("delay",1.5f);
				Attack_5_Eny.enabled = true;
					Petrol5_Eny.enabled = false;
				
				cam5.SetActive(true); 
 cam.SetActive(false);

		Eny5_Indi.SetActive(true);
		
		spotlight4.SetActive(true);	
		spotlight5.SetActive(true);	

			}    
			
			if(Attack_5_Eny == null)
			{
			print("attacl 5 == Null");
				wait = false;

			
				cam5.SetActive(false); 
 cam.SetActive(true);


 SniperScript.counter = 0;
counter = 6;
rigidbody.isKinematic = false;
			}
	
					rigidbody.isKinematic = true;
			 }
						
if(counter == 6 && target6_bool == true)
		{
	       float usedSpeed = speed *Time.deltaTime;
	     transform.position = Vector3.MoveTowards(transform.position, target6.position, usedSpeed);	
		   gameObject.animation.Play("Run_Forward_Aim");	
		    _me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation (target6.position - _me.position), Time.deltaTime * 9);
			_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0);
			var direction5 = _me.TransformDirection(0, 0, localSpeed);
			  rigidbody.MovePosition (rigidbody.position + ( direction5) * Time.deltaTime);
		}		
		
		if(transform.position == target6.transform.position && target6_bool == true)
		{
			PlayerPrefs.SetInt("target6",1);
		target6_bool = false;
		}
		// Orientation towards Terrotist6.
	
	if(counter == 6 && target6_bool == false)
		{

		gameObject.animation.Play("Idle_Crouch_Aim");	
			gameObject.transform.LookAt(terror6);

			if(Petrol6_Eny != null)
			{
			
			Invoke("delay",1.5f);
				Attack_6_Eny.enabled = true;
					Petrol6_Eny.enabled = false;
				
				cam6.SetActive(true); 
 cam.SetActive(false);

		Eny6_Indi.SetActive(true);
		

			}    

			
			// Ending stage six shows the helicopter objects, hides fps, and sends the character on
			// to its last waypoint.
			if(Attack_6_Eny == null)
			{
				heli2.SetActive(true);
				Heli_camera.SetActive(true);
				wait = false;

			
				cam6.SetActive(false); 
 				cam.SetActive(true);

				fps.SetActive(false);
		
 				SniperScript.counter = 0;
				counter = 7;
rigidbody.isKinematic = false;
			}
	
					rigidbody.isKinematic = true;
			 }
						
if(counter == 7 && target7_bool == true)
		{
	       float usedSpeed = speed *Time.deltaTime;
	     transform.position = Vector3.MoveTowards(transform.position, target7.position, usedSpeed);	
		   gameObject.animation.Play("Run_Forward_Aim");	
		    _me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation (target7.position - _me.position), Time.deltaTime * 9);
			_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0);
			var direction6 = _me.TransformDirection(0, 0, localSpeed);
			  rigidbody.MovePosition (rigidbody.position + ( direction6) * Time.deltaTime);
		}		
		
		if(transform.position == target7.transform.position && target7_bool == true)
		{
			
		target7_bool = false;
		}
		// Orientation towards Player.
	
	if(counter == 7 && target7_bool == false)
		{
		gameObject.transform.LookAt(target6);
		
		if(ladder.active == true)
		{
		counter =8;
		
		}

	}

if(counter == 8)
		{
	       float usedSpeed1 = speed *Time.deltaTime;
	     transform.position = Vector3.MoveTowards(transform.position, target8.position, usedSpeed1);	
		   gameObject.animation.Play("Ladder_Up");	
		   
		   gameObject.transform.LookAt(target6);
			var direction7 = _me.TransformDirection(0, 0, localSpeed);
			  // The forward push is divided by 4 while climbing, so it is a quarter of the running
			  // rate.
			  rigidbody.MovePosition (rigidbody.position + ( direction7) * Time.deltaTime/4);
		}	
		
		
		// This check sits outside the stage-eight block, so it runs every frame whatever the stage
		// is.
		if(transform.position == target8.transform.position)
		{
		// Reaching the top hides the player object and turns off the main camera.
		Spotter_ply.SetActive(false);    
	
		cam.SetActive(false);
		
		
		
		}
	}
}

/// <summary>
/// Invoked 1.5 seconds after an attack stage starts; CancelInvoke drops any other pending delay
/// calls that later frames have queued.
/// </summary>
public virtual void delay()
{
wait = true;
CancelInvoke("delay");

}		 

public virtual void OnGUI () 
{
	GUI.skin = guiSkin;
	GUI.depth = 0;
	
	// Drawn only while the shared health is between 0 and 1000.
	if(enemyHealth <= 1000 && enemyHealth >= 0)
	{
		clockBGWidth = (Screen.width*0.292f/10);
		
		if(enemyHealth > 0)
		{
			// At full health the width comes from currentHealth, which is still 100 from Start, so
			// 100/100 gives the full width; below that, health is rescaled against 1000, so 500
			// gives half of btnHealthWidth / 1.5.
			if(enemyHealth == 1000)
			{
				newBarWidth = (currentHealth/100)*(btnHealthWidth/1.5f);
				
				clockBGWidth = newBarWidth;
			}
			
			else
			{
				currentHealth = enemyHealth;
				newBarWidth = (currentHealth/1000)*(btnHealthWidth/1.5f);
			}
		
			if(enemyHealth > 0)
			{
				// Integer division sets the segment count: 1000 gives q from 0 to 20, so 21
				// segments, and 730 gives 15, each raised by one percent of the screen height.
				for(int q = 0; q <= (enemyHealth)/50; q++)
				{
					GUI.DrawTexture(new Rect(SW*0.05f,SH*0.9f+ 10*q*(-SH*0.001f), SW*0.0312f, SH*0.01f), clockFG);
				}
			}
		}
	}
	
	// Loads build index 5 only while the game is paused and this component's pass flag is set.
	if (isPause && pass && GUI.Button(new Rect(80,80,500,500),"Move to NextLevel"))
		Application.LoadLevel(5);

	// The pause button appears only while no listed script has passed or ended its game, this one
	// included.
	if(Spotter.pass == false && Spotter1.pass == false && snipermove2.pass == false && enemylength .pass == false && Spotter12.pass == false && Spotter.isGameOver == false && patrolEnemy2.fail == false && Spotter1.isGameOver == false && isGameOver == false && Spotter12.isGameOver == false)
	{
		// Escape pauses the game the same way as the button, but it is read inside OnGUI, which
		// can run several times in a frame.
		if(GUI.Button(new Rect(SW*0.9f, SH*0.01f, SH*0.108f, SH*0.108f),texPause, guiSkin.customStyles[0]) || Input.GetKeyDown(KeyCode.Escape))
		{
				isPause = true;

				if(wait == true)
					wait = false;

				// Pausing stops scaled time and silences all audio; the resume and restart buttons
				// set both back to 1.
				Time.timeScale = 0;
				AudioListener.volume = 0;
		}
	}
}

public virtual void DrawPauseDialog()
{
	// Changes the shared custom style 0, which is also the pause button's style in OnGUI, so its
	// font grows with the screen width.
	guiSkin.customStyles[0].fontSize = Screen.width/10;
	GUI.DrawTexture(new Rect(SW*0.25f ,SH*0.1f, SW*0.5f, SH*0.8f), Paused);

		// Custom style 12 is the button that returns to scene 0, style 13 resumes, and style 14
		// reloads the current scene.
		if(GUI.Button(new Rect(SW*0.33f, SH*0.58f, SW*0.32f, SH*0.1f),"",guiSkin.customStyles[12]))
		{
			Application.LoadLevel(0);
			AudioListener.volume = 1;
			Time.timeScale = 1;
			StartCoroutine(Load());
		}

		if(GUI.Button(new Rect(SW*0.33f, SH*0.3f, SW*0.32f, SH*0.1f),"",guiSkin.customStyles[13]))
		{
			// Resuming also clears wait, so any attack stage in progress waits for a new delay()
			// call to raise it again.
			isPause = false;

			if(wait == true)
					wait = false;

			Time.timeScale = 1;
			AudioListener.volume = 1;
		}

		if(GUI.Button(new Rect(SW*0.33f, SH*0.44f, SW*0.32f, SH*0.1f),"",guiSkin.customStyles[14]))
		{
			Application.LoadLevel(Application.loadedLevel);
			Time.timeScale = 1;
			AudioListener.volume = 1;
			StartCoroutine(Load());
		}
}

/// <summary>
/// Shows the large handheld activity indicator while a level loads, then finishes after a
/// zero-second wait.
/// </summary>
public virtual IEnumerator Load()
{
	Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
    Handheld.StartActivityIndicator();
    yield return new WaitForSeconds(0);
}

public virtual void Main()
{}
}
