/*
 * Drives a character along eight waypoints in a fixed order, one stage for each value of counter
 * from 1 to 8, and tracks a shared player health that ends the run at zero. In each stage Update
 * moves toward that stage's target. On arrival it swaps the paired enemy from its patrolEnemy1
 * script to its patrolEnemy4 script, crouches, and switches from the main camera to that stage's
 * camera, spotlight and indicator. A stage advances only once the paired patrolEnemy4 object is
 * gone; in stages 1 to 6 this also resets SniperScript.counter. The eighth stage starts the
 * helicopter scripts, shows the final camera and, through delay, records the level as completed,
 * while OnGUI draws health as a stack of texture segments.
 */
using UnityEngine;

public class Spotter12 : MonoBehaviour {
	public Transform target;
	public Transform target2;
	public Transform target3;
	public Transform target4;
	public Transform target5;
	public Transform target6;
	public Transform target7;
	public Transform target8;
	/// <summary>
	/// Each flag is true while the character is still heading to that waypoint and turns false on
	/// arrival, which switches its stage from moving to holding.
	/// </summary>
	bool target1_bool=true;
	bool target2_bool=true;
	bool target3_bool=true;
	bool target4_bool=true;
	bool target5_bool=true;
	bool target6_bool=true;
	bool target7_bool=true;
	bool target8_bool=true;
	public helimove3 helitrue;
	public GameObject cam;
	public GameObject cam1;
	public GameObject cam2;
	public GameObject cam3;
	public GameObject cam4;
	public GameObject cam5;
	public GameObject cam6;
	public GameObject cam7;
	public GameObject spotlight1;
	public GameObject spotlight2;
	public GameObject spotlight3;
	public GameObject spotlight4;
	public GameObject spotlight5;
	public GameObject spotlight6;
	public GameObject spotlight7;
	Animator anim;
	Animation anim1;
	/// <summary>
	/// Current stage, 1 to 8. It picks which waypoint, camera and enemy pair Update works on, and
	/// it rises only when that pair's patrolEnemy4 reference compares as null.
	/// </summary>
	int counter=1;
	public AudioClip startSound;
	public AudioClip startSound1;
	Transform _me;
	/// <summary>
	/// speed sets the MoveTowards step per second; localSpeed is the forward speed added along the
	/// facing through MovePosition.
	/// </summary>
	public float speed,tempspeed,localSpeed=4;
	public float attackdis;
	public Transform player;
	public Transform playerForDist;
	bool DeathSound=true;
	public int enemyHealth;
	public AudioClip Enemy_DieSound;
	public GameObject indi;
	public GameObject indi1;
	public GameObject indi2;
	public GameObject indi3;
	public GameObject indi4;
	public GameObject indi5;
	public GameObject indi6;

	/// <summary>
	/// Fields are paired by stage: the patrolEnemy1 script runs until the character reaches that
	/// stage's waypoint, then the patrolEnemy4 script in the matching double-digit field takes
	/// over, and destroying that second object is what advances the stage.
	/// </summary>
	public patrolEnemy1 terror1;
	public patrolEnemy4 terror11;
	public patrolEnemy1 terror2;
	public patrolEnemy4 terror22;
	public patrolEnemy1 terror3;
	public patrolEnemy4 terror33;
	public patrolEnemy1 terror4;
	public patrolEnemy4 terror44;
	public patrolEnemy1 terror5;
	public patrolEnemy4 terror55;
	public patrolEnemy1 terror6;
	public patrolEnemy4 terror66;
	public patrolEnemy1 terror7;
	public patrolEnemy4 terror77;

	/// <summary>
	/// These are static, so they are shared by every instance and keep their values across scene
	/// loads; Start resets them to false.
	/// </summary>
	public static bool sound11;
	public static bool sound2;
	/// <summary>
	/// Runs 15 seconds after the first waypoint is reached, through Invoke, and performs the enemy
	/// swap that stages 2 to 7 perform at once on arrival.
	/// </summary>
	void enable_it(){
		terror1.enabled=false;
		terror11.enabled=true;
	}
	// Use this for initialization
	void Start () {
		// Every stage begins with its patrolEnemy1 script on and its patrolEnemy4 script off;
		// reaching the waypoint flips the pair.
		terror1.enabled=true;
		terror2.enabled=true;
		terror3.enabled=true;
		terror4.enabled=true;
		terror5.enabled=true;
		terror6.enabled=true;
		terror7.enabled=true;

		terror11.enabled=false;
		terror22.enabled=false;
		terror33.enabled=false;
		terror44.enabled=false;
		terror55.enabled=false;
		terror66.enabled=false;
		terror77.enabled=false;
		target1_bool = true;
		target2_bool = true;
		target3_bool = true;
		target4_bool = true;
		target5_bool = true;
		target6_bool = true;
		target7_bool = true;
		target8_bool = true;
		// pass, isGameOver and playerHealth are static and survive scene loads, so a new run needs
		// them reset here.
		pass = false;
		finalcam.SetActive(false);
		isGameOver = false;
		spotlight1.SetActive (false);
		spotlight2.SetActive (false);
		spotlight3.SetActive (false);
		spotlight4.SetActive (false);
		spotlight5.SetActive (false);
		spotlight6.SetActive (false);
		cam1.SetActive (false);
		cam2.SetActive (false);
		cam4.SetActive (false);
		cam3.SetActive (false);
		cam5.SetActive (false);
		cam6.SetActive (false);
		cam7.SetActive (false);
		sound11 = false;
		sound2 = false;
		indi.SetActive (false);
		indi1.SetActive (false);
		indi2.SetActive (false);
		indi3.SetActive (false);
		indi4.SetActive (false);
		indi5.SetActive (false);
		indi6.SetActive (false);
		anim = GetComponent<Animator>(); 
		anim1 = GetComponent<Animation>();
		if( !_me ) _me = transform; 
		// Health uses a 0 to 1000 scale, and OnGUI draws it only inside that range.
		playerHealth = 1000;
		currentHealth = 100;
		clockFGMaxWidth = clockFG.width;
		SW = Screen.width;
		SH = Screen.height;
		btnHealthWidth = SW * 0.332f;
		btnHealthHeight = SH * 0.043f;
		btnHealthX = SH * 0.13f;
		btnHealthY = SH * 0.048f;
	}

	// Update is called once per frame
	void Update () {

		// From the first frame health is at or below zero, this plays the death clip and marks the
		// game over. Destroy is asked on each such frame to remove EnemyDestroy after 2.5 seconds.
		if( playerHealth <= 0 )
		{
			if( DeathSound )	
			{
				DeathSound=false;
			}
			gameObject.animation.Play ("Dead_2");	
			isGameOver=true;
			Destroy(EnemyDestroy,2.5f);
		}
		
		// While the death clip plays, the body is frozen, and the return skips all waypoint logic
		// below.
		if(anim1.IsPlaying("Dead_2"))
		{
			rigidbody.constraints=RigidbodyConstraints.FreezeAll;
			return;
		}

		// Moving phase of stage 1. MoveTowards steps speed*deltaTime toward the waypoint without
		// overshooting; for example, speed 5 at 0.02 s per frame moves 0.1 units. MovePosition
		// also pushes forward by localSpeed along the facing.
		if (counter == 1 && target1_bool == true) {
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, target.position, step);
			gameObject.animation.Play ("Run_Forward_Aim");
			// Turns toward the waypoint by a fraction of deltaTime*9 each frame, then zeroes pitch
			// and roll so the character stays upright and only yaws.
			_me.rotation = Quaternion.Slerp (_me.rotation, Quaternion.LookRotation (target.position - _me.position), Time.deltaTime * 9);
			_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0); 
			var direction = _me.TransformDirection (0, 0, localSpeed);
			rigidbody.MovePosition (rigidbody.position+direction*Time.deltaTime);
			rigidbody.isKinematic=true;
		}
		// This arrival test is not limited to the current stage: it fires whenever the character
		// stands on this waypoint while its flag is set. Unity's Vector3 equality tolerates tiny
		// differences, and MoveTowards lands exactly on the target once the remaining distance is
		// under one step.
		if (transform.position == target.transform.position && target1_bool == true) {
			// The flag turns false in this same block, so the 15 second Invoke is scheduled once,
			// and the holding block below already runs in this frame.
			Invoke ("enable_it", 15);
			target1_bool=false;
		}
		// Holding phase: crouch and hand the view to this stage's camera while the paired enemy
		// exists. Unity reports a destroyed object as null, so once terror11's object is
		// destroyed, the main camera returns and counter becomes 2, letting stage 2's moving block
		// run later in this same Update.
		if (counter == 1 && target1_bool == false) {
			gameObject.animation.Play ("Idle_Crouch_Aim");
			if(terror11!=null){
				cam1.SetActive(true);
				cam.SetActive (false);
				spotlight1.SetActive (true);
				indi.SetActive (true);
			}
			if(terror11==null){
				cam1.SetActive(false);
				cam.SetActive(true);
				SniperScript.counter=0;
				counter = 2;
				rigidbody.isKinematic=false;
			}
			rigidbody.isKinematic=true;
		}

		if (counter == 2 && target2_bool == true) {
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, target2.position, step);
			gameObject.animation.Play ("Run_Forward_Aim");
			_me.rotation = Quaternion.Slerp (_me.rotation, Quaternion.LookRotation (target2.position - _me.position), Time.deltaTime * 9);
			_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0); 
			var direction = _me.TransformDirection (0, 0, localSpeed);
			rigidbody.MovePosition (rigidbody.position+direction*Time.deltaTime);
		}
		// Stages 2 to 7 swap the enemy pair immediately on arrival, unlike stage 1's delayed swap.
		if (transform.position == target2.transform.position && target2_bool == true) {
			terror2.enabled=false;
			terror22.enabled=true;
			target2_bool=false;
		}
		if (counter == 2 && target2_bool == false) {
			gameObject.animation.Play ("Idle_Crouch_Aim");
			if(terror22!=null){
				cam2.SetActive(true);
				cam.SetActive (false);
				indi1.SetActive (true);
				spotlight2.SetActive (true);
			}
			if(terror22==null){
				cam2.SetActive(false);
				cam.SetActive(true);
				SniperScript.counter=0;
				rigidbody.isKinematic=false;
				counter = 3;
				rigidbody.isKinematic=false;
			}
			// Unlike the other stages, holding at stage 2 sets FreezeAll, and no line in this
			// class clears it afterwards.
			rigidbody.constraints=RigidbodyConstraints.FreezeAll;
			rigidbody.isKinematic=true;
		}



		if (counter == 3 && target3_bool == true) {
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, target3.position, step);
			gameObject.animation.Play ("Run_Forward_Aim");
			_me.rotation = Quaternion.Slerp (_me.rotation, Quaternion.LookRotation (target3.position - _me.position), Time.deltaTime * 9);
			_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0); 
			var direction = _me.TransformDirection (0, 0, localSpeed);
			rigidbody.MovePosition (rigidbody.position+direction*Time.deltaTime);
		}
		if (transform.position == target3.transform.position && target3_bool == true) {
			terror3.enabled=false;
			terror33.enabled=true;
			target3_bool = false;
		}
		if (counter == 3 && target3_bool == false) {
			gameObject.animation.Play ("Idle_Crouch_Aim");
			if(terror33!=null){
				cam3.SetActive(true);
				cam.SetActive (false);
				indi2.SetActive (true);
				spotlight3.SetActive (true);
			}
			if(terror33==null){
				cam3.SetActive(false);
				cam.SetActive(true);
				SniperScript.counter=0;
				counter = 4;
				rigidbody.isKinematic=false;
			}
			rigidbody.isKinematic=true;
		}

		if (counter == 4 && target4_bool == true) {
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, target4.position, step);
			gameObject.animation.Play ("Run_Forward_Aim");
			_me.rotation = Quaternion.Slerp (_me.rotation, Quaternion.LookRotation (target4.position - _me.position), Time.deltaTime * 9);
			_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0); 
			var direction = _me.TransformDirection (0, 0, localSpeed);
			rigidbody.MovePosition (rigidbody.position+direction*Time.deltaTime);
		}
		if (transform.position == target4.transform.position && target4_bool == true) {
			terror4.enabled=false;
			terror44.enabled=true;
			target4_bool = false;
		}
		if (counter == 4 && target4_bool == false) {
			gameObject.animation.Play ("Idle_Crouch_Aim");
			if(terror44!=null){
				cam4.SetActive(true);
				cam.SetActive (false);
				spotlight4.SetActive (true);
				indi3.SetActive (true);
			}
			if(terror44==null){
				cam4.SetActive(false);
				cam.SetActive(true);
				SniperScript.counter=0;
				counter = 5;
				rigidbody.isKinematic=false;
			}
			rigidbody.isKinematic=true;
		}


		if (counter == 5 && target5_bool == true) {
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, target5.position, step);
			gameObject.animation.Play ("Run_Forward_Aim");
			_me.rotation = Quaternion.Slerp (_me.rotation, Quaternion.LookRotation (target5.position - _me.position), Time.deltaTime * 9);
			_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0); 
			var direction = _me.TransformDirection (0, 0, localSpeed);
			rigidbody.MovePosition (rigidbody.position+direction*Time.deltaTime);
		}
		if (transform.position == target5.transform.position && target5_bool == true) {
			terror5.enabled=false;
			terror55.enabled=true;
			target5_bool = false;
		}
		if (counter == 5 && target5_bool == false) {
			gameObject.animation.Play ("Idle_Crouch_Aim");
			if (terror55!= null) {
				cam5.SetActive(true);
				cam.SetActive (false);
				spotlight5.SetActive (true);
				indi4.SetActive (true);
			}
			if(terror55==null){
				cam5.SetActive(false);
				cam.SetActive(true);
				SniperScript.counter=0;
				counter = 6;
				rigidbody.isKinematic=false;
			}
			rigidbody.isKinematic=true;
		}

		
		if (counter == 6 && target6_bool == true) {
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, target6.position, step);
			gameObject.animation.Play ("Run_Forward_Aim");
			_me.rotation = Quaternion.Slerp (_me.rotation, Quaternion.LookRotation (target6.position - _me.position), Time.deltaTime * 9);
			_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0); 
			var direction = _me.TransformDirection (0, 0, localSpeed);
			rigidbody.MovePosition (rigidbody.position+direction*Time.deltaTime);
		}
		if (transform.position == target6.transform.position && target6_bool == true) {
			terror6.enabled=false;
			terror66.enabled=true;
			target6_bool = false;
		}
		if (counter == 6 && target6_bool == false) {
			gameObject.animation.Play ("Idle_Crouch_Aim");
			if(terror66!=null){
				cam6.SetActive(true);
				cam.SetActive (false);
				spotlight6.SetActive (true);
				indi5.SetActive (true);
			}
			if(terror66==null){
				cam6.SetActive(false);
				cam.SetActive(true);
				SniperScript.counter=0;
				counter = 7;
				rigidbody.isKinematic=false;
			}
			rigidbody.isKinematic=true;
		}


		if (counter == 7 && target7_bool == true) {
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, target7.position, step);
			gameObject.animation.Play ("Run_Forward_Aim");
			_me.rotation = Quaternion.Slerp (_me.rotation, Quaternion.LookRotation (target7.position - _me.position), Time.deltaTime * 9);
			_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0); 
			var direction = _me.TransformDirection (0, 0, localSpeed);
			rigidbody.MovePosition (rigidbody.position+direction*Time.deltaTime);
		}
		if (transform.position == target7.transform.position && target7_bool == true) {
			terror7.enabled=false;
			terror77.enabled=true;
			print("target 7");
			target7_bool = false;
		}
		if (counter == 7 && target7_bool == false) {
			gameObject.animation.Play ("Idle_Crouch_Aim");
			if(terror77!=null){
				cam7.SetActive(true);
				cam.SetActive (false);
				spotlight7.SetActive (true);
				indi6.SetActive (true);
			}
			if(terror77==null){
				cam7.SetActive(false);
				cam.SetActive(true);
				counter = 8;
				rigidbody.isKinematic=false;
			}
			rigidbody.isKinematic=true;
		}

		if (counter == 8 && target8_bool == true) {
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, target8.position, step);
			gameObject.animation.Play ("Run_Forward_Aim");
			_me.rotation = Quaternion.Slerp (_me.rotation, Quaternion.LookRotation (target8.position - _me.position), Time.deltaTime * 9);
			_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0); 
			var direction = _me.TransformDirection (0, 0, localSpeed);
			rigidbody.MovePosition (rigidbody.position+direction*Time.deltaTime);
		}
		// The last waypoint has no enemy pair, so arrival only flips the flag and prints.
		if (transform.position == target8.transform.position && target8_bool == true) {
			print("target 8");
			target8_bool = false;
		}
		// The final hold runs every frame: the helicopter scripts turn on, the player camera
		// object and soldier are hidden, and the final camera is shown. Invoke schedules delay
		// again each frame while counter stays 8.
		if (counter == 8 && target8_bool == false) {
			gameObject.animation.Play ("Idle_Crouch_Aim");
			helitrue.enabled = true;
			heliback.enabled = true;
			heliMain.enabled = true;
			fps.SetActive (false);
			finalcam.SetActive (true);
			soldier.SetActive(false);
			Invoke ("delay", 2);
			rigidbody.isKinematic=true;
		}

	}

	public Renderer rend;
	public HeliBackWingSpin heliback;
	public HeliMainWing heliMain;
	/// <summary>
	/// Set true only by delay after the final stage; Start clears it.
	/// </summary>
	public static bool pass=false;
	public GameObject soldier;
	public GameObject fps;
	public GameObject finalcam;

	public GameObject EnemyDestroy;
	/// <summary>
	/// Static, so other scripts can lower it directly; Start sets it to 1000, and Update and OnGUI
	/// read it.
	/// </summary>
	public static float playerHealth;
	float btnHealthY;
	float btnHealthWidth;
	float btnHealthHeight;
	float newBarWidth;
	public Texture clockBG;
	public Texture clockFG;
	/// <summary>
	/// Start reads the screen size, so these hold the size from that moment only.
	/// </summary>
	float SW;
	float SH;
	float clockBGWidth;
	public float currentHealth;
	public float clockFGMaxWidth;
	float btnHealthX;

	/// <summary>
	/// Set true in Update once playerHealth reaches zero; Start clears it.
	/// </summary>
	public static bool isGameOver = false;
	void OnGUI()
	{
		// Draws nothing when health is outside 0 to 1000, and the inner test also skips exactly 0.
		if (playerHealth<= 1000 && playerHealth >= 0)
		{
			clockBGWidth = Screen.width * 0.292f/10;
			if (playerHealth > 0)
			{
				// At full health the width uses currentHealth on a 0 to 100 scale, which is 100
				// from Start, giving btnHealthWidth/1.5. Below full, currentHealth takes
				// playerHealth and scales by 1/1000, so 500 gives btnHealthWidth/3.
				if (playerHealth == 1000)
				{
					newBarWidth = (currentHealth / 100) * btnHealthWidth / 1.5f;
					clockBGWidth = newBarWidth;
				}
				else
				{
					currentHealth = playerHealth;
					newBarWidth = ((currentHealth / 1000) * btnHealthWidth /1.5f);
				}
				
				// Stacks floor(playerHealth/50)+1 segments upward from 90% of the screen height.
				// Each is SH*0.01 tall and sits SH*0.01 above the previous one, so they touch. At
				// 1000 there are 21 segments reaching up to SH*0.7; at 120 there are 3; at 40
				// there is 1.
				if (playerHealth <= 1000)
					for ( int a=0; a <= playerHealth/50; a ++)
					GUI.DrawTexture(new Rect(SW*0.05f, SH*0.9f+(10*a*-SH*0.001f) , SW *0.0312f, SH * 0.01f), clockFG);//Health System
			}
		}
	}

	/// <summary>
	/// Records the level as completed in PlayerPrefs and sets pass; CancelInvoke drops the other
	/// delay calls already queued by the final hold.
	/// </summary>
	void delay(){
		pass = true;
		PlayerPrefs.SetInt ("Level5Completed", 1);
		CancelInvoke ("delay");
	}

}
