/*
 * Drives a companion character through seven stages tracked by counter. In each stage it runs to
 * that stage's target, then crouches facing a look point, enables one enemy's patrolEnemy script,
 * and shows a camera and an indicator. When the watched object is destroyed, it swaps the
 * spotlights, resets SniperScript.counter and moves to the next stage; the seventh stage ends the
 * level. Start resets the static flags and PlayerPrefs keys that Update later sets, and Update
 * stops all stage logic while the death animation plays. OnGUI draws the segmented health bar and
 * a pause button that sets Time.timeScale to 0; DrawPauseDialog offers resume, restart and exit.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class Spotter1 : MonoBehaviour {

	/// <summary>
	/// Each flag is true while its waypoint is still ahead. Update sets it false on arrival, which
	/// switches that stage from running to holding. Because the flags are static they survive a
	/// scene reload, so Start must set them back to true.
	/// </summary>
	public static bool target1_bool;
	public static bool target2_bool;
	public static bool target3_bool;
	public static bool target4_bool;
	public static bool target5_bool;
	public static bool target6_bool;
	public static bool target7_bool;
	public patrolEnemy Patrol2;
	public patrolEnemy Patrol3;
	public patrolEnemy Patrol4;
	public patrolEnemy Patrol5;
	public patrolEnemy Patrol6;

	public Transform look1;
	public Transform look2;
	public Transform look3;
	public Transform look4;
	public Transform look5;
	public Transform look6;

	public GameObject light11;
	public GameObject light22;
	public GameObject light33;
	public GameObject light44;
	public GameObject light55;
	public GameObject light66;
	public Transform target;
	public Transform target2;
	public Transform target3;
	public Transform target4;
	public Transform target5;
	public Transform target6;
	public Transform target7;
	Animator anim;

	Animation anim1;

	/// <summary>
	/// Current stage, from 1 to 7. It only increases, one step at a time, inside a hold block once
	/// that stage's watched object is gone.
	/// </summary>
	private int counter= 1;
	public AudioClip startSound;
	public AudioClip startSound1;
	private Transform _me;
	public float speed;
	public float tempspeed;
	public float localSpeed = 4.0f;

	public float attackdis;
	public Transform player;
	public Transform playerForDist;
	/// <summary>
	/// Makes the death sound play once, even though the death branch runs every frame while
	/// playerHealth stays at or below zero.
	/// </summary>
	private bool DeathSound =  true;
	public int enemyHealth;
	public AudioClip Enemy_DieSound;

	public GameObject indi;
	public GameObject indi1;
	public GameObject indi2;

	public int counterspotter;
	public GameObject indi3;
	public GameObject indi4;
	public GameObject indi5;
	public patrolEnemy enemyL1;
	public patrolEnemy1 enemyL1_pet;
	public patrolEnemy enemyLl1;
	public patrolEnemy1 enemyL2_pet;
	public patrolEnemy enemy22;
	public patrolEnemy1 enemy3_pet;
	public patrolEnemy enemy33;
	public patrolEnemy1 enemy4_pet;
	public patrolEnemy enemy4;
	public patrolEnemy1 enemy5_pet;
	public patrolEnemy enemy5;
	public patrolEnemy1 enemy6_pet;

	public static bool sound11;
	public static bool sound2;
	public Renderer rend;
	public GameObject spline;
	public static bool pass;
	public GameObject cam;
	public GameObject cam1;
	public GameObject cam2;
	public GameObject cam3;
	public GameObject cam4;
	public GameObject cam5;
	public GameObject cam6;
	public GameObject cam7;
	public GameObject mission;
	public static bool sound;
	public GameObject fps;
	public GameObject EnemyDestroy;

	/// <summary>
	/// Static so other scripts can lower it. Full health is 1000, and OnGUI draws the bar only
	/// while the value is between 0 and 1000.
	/// </summary>
	public static float playerHealth;
	private float btnHealthX;
	private float btnHealthY;
	private float btnHealthWidth;
	private float btnHealthHeight;
	private float newBarWidth;
	public Texture clockBG;
	public Texture clockFG;
	private float SW;
	private float SH;
	private float clockBGWidth;
	/// <summary>
	/// Starts at 100 and is only used for the full-health bar width. Once health drops below 1000,
	/// OnGUI overwrites it with playerHealth on the 0–1000 scale.
	/// </summary>
	public float currentHealth;
	public float clockFGMaxWidth;
	public static bool isPause;
	public GUISkin guiSkin;
	public Texture Paused;
	public AudioClip buttonClick;
	public Texture texPause;
	public static bool isGameOver;
	// Use this for initialization
	public void Start () {
		// Static fields keep their values across scene loads, so every shared flag is cleared here
		// before Update or OnGUI reads it.
		isPause = false;
		Patrol2.enabled = false;
		Patrol3.enabled = false;
		Patrol4.enabled = false;
		Patrol5.enabled = false;
		Patrol6.enabled = false;
		// The level starts with every target key at 0; Update writes 1 when the matching waypoint
		// is reached. No key is written for the seventh target.
		PlayerPrefs.SetInt ("target1", 0);
		PlayerPrefs.SetInt ("target2", 0);
		PlayerPrefs.SetInt ("target3", 0);
		PlayerPrefs.SetInt ("target4", 0);
		PlayerPrefs.SetInt ("target5", 0);
		PlayerPrefs.SetInt ("target6", 0);
		anim1 =  GetComponent<Animation>();
		counter= 1;
		target1_bool = true;
		target2_bool = true ;
		target3_bool = true;
		target4_bool = true;
		target5_bool = true;
		target6_bool = true;
		target7_bool = true;
		pass = false;
		isGameOver = false;
		sound = false;
		cam1.SetActive (false);
		cam2.SetActive (false);
		cam3.SetActive (false);
		cam4.SetActive (false);
		cam5.SetActive (false);
		cam6.SetActive (false);
		cam7.SetActive (false);
		mission.SetActive (false);
		sound11 = false;
		sound2 = false;
		indi.SetActive (false);
		indi1.SetActive (false);
		indi2.SetActive (false);
	  indi3.SetActive (false);
		indi4.SetActive (false);
		indi5.SetActive (false);
		// Enemy patrol scripts stay off until their stage's hold phase turns them on.
		enemy33.enabled = false;
		enemy22.enabled = false;
		enemyL1.enabled = false;
		enemyLl1.enabled = false;
		enemy4.enabled = false;
		enemy5.enabled = false;

		enemyHealth = 500;
		playerHealth = 1000;
		currentHealth = 100;
		clockFGMaxWidth = clockFG.width;
		anim = GetComponent<Animator>();
		if (!_me) _me = transform ;

		// SW and SH are read once here, so later resolution changes do not resize these.
		SW = Screen.width;
		SH = Screen.height;
		// The sizes are fractions of the screen, so on a 1920×1080 screen the bar width is 1920 ×
		// 0.332 ≈ 637 pixels.
		btnHealthWidth = SW * 0.332f;
		btnHealthHeight = SH * 0.043f;
		btnHealthX = SH * 0.13f;
		btnHealthY = SH * 0.048f;
		
	}
	
	// Update is called once per frame
	public void Update () {
		// Death overrides stage progress. The Dead_2 check below then skips all stage blocks while
		// that animation plays.
		if(playerHealth <=0)
		{
			if(DeathSound)
			{
				// The clip only plays when the stored sound setting is exactly the string "True".
				// The volume scale is 20.
				if(PlayerPrefs.GetString("Sound Status") =="True")
					audio.PlayOneShot(Enemy_DieSound,20);
				DeathSound = false;
			}
			this.gameObject.animation.Play("Dead_2");
			isGameOver = true;
			// This runs again every frame while health is at or below zero, so the destroy is
			// requested repeatedly with the same 2.5 second delay.
			Destroy(EnemyDestroy , 2.5f);
		}
		// While dying, the rigidbody is frozen, and the else branch holds every stage block, so
		// none of them run.
		if(anim1.IsPlaying("Dead_2"))
			rigidbody.constraints = RigidbodyConstraints.FreezeAll; 
		else{
		// Running phase. MoveTowards moves the character at most speed × deltaTime per frame, so
		// with speed 5 at 60 fps each frame moves about 0.083 units.
		if(counter == 1 && target1_bool == true) {
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform .position, target.position, step);
			this.gameObject.animation.Play ("Run_Forward_Aim");
			// Turns smoothly toward the target at a rate of 9 × deltaTime. The next line zeroes
			// pitch and roll, so the character only turns around the vertical axis.
			_me.rotation = Quaternion.Slerp(_me.rotation, 
			                                Quaternion.LookRotation(target.position - _me.position), 
			                                Time.deltaTime * 9);
			_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);
			
			// An extra forward push of localSpeed units per second is applied through the
			// rigidbody, on top of the transform step above.
			var forward = _me.TransformDirection(0,0,localSpeed);
			rigidbody.MovePosition(rigidbody.position + forward * Time.deltaTime);
			
			rigidbody.isKinematic = true;
			
		} 
		// Exact equality works because MoveTowards lands exactly on the target once the remaining
		// distance is no more than one step. Since this check follows the move, the hold block
		// below can start in the same frame.
		if(transform.position == target.transform.position && target1_bool == true)
		{			
						PlayerPrefs.SetInt ("target1", 1);
						print ("Reached target 1");
						target1_bool = false;
		}

		//spotter light 11(cylinder)
		if(counter == 1 && target1_bool == false){
			// Hold phase. The character crouches facing look1 and keeps the enemy's patrol enabled
			// every frame until that object is destroyed.
			this.gameObject.animation.Play("Idle_Crouch_Aim");
			transform.transform.LookAt(look1);
			
			if(enemyL1 != null)
			{			
				enemyL1_pet.enabled = false;
				cam.SetActive(true);
				cam1.SetActive(false);
				indi.SetActive(true);
				enemyL1.enabled = true;
			}
			// A destroyed Unity object compares equal to null, so this branch fires after the
			// enemy dies. Setting counter to 2 here lets stage 2's running block start in the same
			// frame, because it is checked further down.
			if(enemyL1 == null)
			{
				light11.SetActive(false);
				light22.SetActive(true);
				cam1.SetActive(false);
				cam.SetActive(true);
				// SniperScript's counter goes back to 0 at each stage change.
				SniperScript.counter = 0;
				counter =2;
				rigidbody.isKinematic = false;
			}
			// This runs after both branches, so the body stays kinematic for the whole hold phase,
			// including the frame that advances the stage.
			rigidbody.isKinematic = true;
		}

		//second point
		if(counter == 2 && target2_bool == true) {
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, target2.position, step);
			this.gameObject.animation.Play ("Run_Forward_Aim");
			_me.rotation = Quaternion.Slerp(_me.rotation, 
			                                Quaternion.LookRotation(target2.position - _me.position), 
			                                Time.deltaTime * 9);
			_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);
			var forward = _me.TransformDirection(0,0,localSpeed);
			rigidbody.MovePosition(rigidbody.position + forward * Time.deltaTime);
		} 
		if(transform.position == target2.transform.position && target2_bool == true)
		{	
						 PlayerPrefs.SetInt ("target2", 1);
						print ("Reached target 2");
			// Stage 2 switches cameras at arrival rather than in the hold phase.
			cam2.SetActive(true);
			cam.SetActive(false);
						target2_bool = false;
		}
		//spotter light 22(cylinder)
		if(counter == 2 && target2_bool == false)
		{
			transform.transform.LookAt(look2);
			this.gameObject.animation.Play("Idle_Crouch_Aim");
		
			if(enemyLl1 != null)
			{
			
				indi1.SetActive(true);
				enemyLl1.enabled = true;
				enemyL2_pet.enabled=false;
				
			}
			if(enemyLl1 == null)
			{
				light22.SetActive(false);
				light33.SetActive(true);
				cam2.SetActive(false);
				cam.SetActive(true);
				SniperScript.counter = 0;
				rigidbody.isKinematic = false;
				counter = 3;
				rigidbody.isKinematic = false;
			}
			// Every constraint is frozen during this hold phase, and nothing in the stage blocks
			// clears the freeze afterwards.
			rigidbody.constraints = RigidbodyConstraints.FreezeAll; 
			rigidbody.isKinematic = true;
		}
		//third point
		if(counter == 3 && target3_bool == true) {
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, target3.position, step);
			this.gameObject.animation.Play ("Run_Forward_Aim");
			_me.rotation = Quaternion.Slerp(_me.rotation, 
			                                Quaternion.LookRotation(target3.position - _me.position), 
			                                Time.deltaTime * 9);
			_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);
			
			var forward = _me.TransformDirection(0,0,localSpeed);
			rigidbody.MovePosition(rigidbody.position + forward * Time.deltaTime);
		}
		if(transform.position == target3.transform.position && target3_bool == true)
		{			
						PlayerPrefs.SetInt ("target3", 1);		
						target3_bool = false;
		}
		//spotter light 33(cylinder)
		if(counter == 3 && target3_bool == false)
		{
			this.gameObject.animation.Play("Idle_Crouch_Aim");
			transform.transform.LookAt(look3);
			// In this stage the pet reference, not the patrolEnemy, decides when to advance.
			if(enemy3_pet != null)
			{
				cam3.SetActive(true);
				cam.SetActive(false);
				indi2.SetActive(true);
                enemy22.enabled=true;
				enemy3_pet.enabled=false;

				
			}
			if(enemy3_pet == null)
			{
				light33.SetActive(false);
				light44.SetActive(true);
				cam3.SetActive(false);
				cam.SetActive(true);
				SniperScript.counter = 0;
				rigidbody.isKinematic = false;
				counter = 4;
			}
			rigidbody.isKinematic = true;
		}
		//fourth point
		if(counter == 4 && target4_bool == true) {
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, target4.position, step);
			this.gameObject.animation.Play ("Run_Forward_Aim");
			_me.rotation = Quaternion.Slerp(_me.rotation, 
			                                Quaternion.LookRotation(target4.position - _me.position), 
			                                Time.deltaTime * 9);
			_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);
			
			var forward = _me.TransformDirection(0,0,localSpeed);
			rigidbody.MovePosition(rigidbody.position + forward * Time.deltaTime);
		}
		if(transform.position == target4.transform.position && target4_bool == true)
		{
			// Reaching the fourth point also turns on the fifth spotlight.
			light44.SetActive(true);
			light55.SetActive(true);
						PlayerPrefs.SetInt ("target4", 1);
						target4_bool = false;
		}
		//spotter light 44(cylinder)
		if(counter == 4 && target4_bool == false)
		{
			this.gameObject.animation.Play("Idle_Crouch_Aim");
			transform.transform.LookAt(look4);
			if(enemy4_pet != null)
			{cam4.SetActive(true);
				cam.SetActive(false);
				indi3.SetActive(true);
				enemy33.enabled=true;
				enemy4_pet.enabled=false;
			}
			if(enemy4_pet == null)
			{
				light44.SetActive(false);
				light55.SetActive(true);
				cam4.SetActive(false);
				cam.SetActive(true);
				SniperScript.counter = 0;
				counter = 5;
				rigidbody.isKinematic = false;
			}
			rigidbody.isKinematic = true;
		}
		//fifth point
		if(counter == 5 && target5_bool == true) {
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, target5.position, step);
			this.gameObject.animation.Play ("Run_Forward_Aim");
			_me.rotation = Quaternion.Slerp(_me.rotation, 
			                                Quaternion.LookRotation(target5.position - _me.position), 
			                                Time.deltaTime * 9);
			_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);
			
			var forward = _me.TransformDirection(0,0,localSpeed);
			rigidbody.MovePosition(rigidbody.position + forward * Time.deltaTime);
		}
		if(transform.position == target5.transform.position && target5_bool == true)
		{
						PlayerPrefs.SetInt ("target5", 1);
						target5_bool = false;
		}
		//spotter light 55(cylinder)
		if(counter == 5 && target5_bool == false)
		{
			this.gameObject.animation.Play("Idle_Crouch_Aim");
			transform.transform.LookAt(look5);
			// The mission object is shown on every frame of this hold phase.
			mission.SetActive(true);
			if(enemy4 != null)
			{
				cam5.SetActive(true);
				cam.SetActive(false);
				indi4.SetActive(true);
				enemy4.enabled=true;
				enemy5_pet.enabled=false;

			}
			if(enemy4 == null)
			{
				light55.SetActive(false);
				light66.SetActive(true);
				cam5.SetActive(false);
				cam.SetActive(true);
				SniperScript.counter = 0;
				counter = 6;
				rigidbody.isKinematic = false;
			}
			rigidbody.isKinematic = true;
		}
		//sixth point
		if(counter == 6 && target6_bool == true) {
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, target6.position, step);
			this.gameObject.animation.Play ("Run_Forward_Aim");
			_me.rotation = Quaternion.Slerp(_me.rotation, 
			                                Quaternion.LookRotation(target6.position - _me.position), 
			                                Time.deltaTime * 9);
			_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);
			
			var forward = _me.TransformDirection(0,0,localSpeed);
			rigidbody.MovePosition(rigidbody.position + forward * Time.deltaTime);
		}
		if(transform.position == target6.transform.position && target6_bool == true)
		{
						PlayerPrefs.SetInt ("target6", 1);
						target6_bool = false;			
		}
		//spotter light 66(cylinder)
		if(counter == 6 && target6_bool == false)
		{
			this.gameObject.animation.Play("Idle_Crouch_Aim");
			transform.transform.LookAt(look6);
			if(enemy5 != null)
			{
				cam6.SetActive(true);
				cam.SetActive(false);
				indi5.SetActive(true);
				enemy5.enabled=true;
				enemy6_pet.enabled=false;
			}
			// This stage enables enemy5 but advances on enemy6_pet being destroyed. It turns on no
			// new light.
			if(enemy6_pet == null)
			{	
				cam6.SetActive(false);
				cam.SetActive(true);
				SniperScript.counter = 0;
				counter = 7;
				rigidbody.isKinematic = false;
			}
			rigidbody.isKinematic = true;
		}
		
		// Final run to target7, using the same movement as the earlier stages.
		if(counter == 7 && target7_bool == true) {
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, target7.position, step);
			this.gameObject.animation.Play ("Run_Forward_Aim");
			_me.rotation = Quaternion.Slerp(_me.rotation, 
			                                Quaternion.LookRotation(target7.position - _me.position), 
			                                Time.deltaTime * 9);
			_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);
			
			var forward = _me.TransformDirection(0,0,localSpeed);
			rigidbody.MovePosition(rigidbody.position + forward * Time.deltaTime);
		}
		if(transform.position == target7.transform.position && target7_bool == true){
						target7_bool = false;
						}
		
		
		if(counter == 7 && target7_bool == false)
		{
			this.gameObject.animation.Play("Idle_Crouch_Aim");
			// Final stage: hides the renderer and the spline, stops sniper attacks and switches to
			// the last camera. It runs every frame after arrival.
			rend.enabled = false;
			spline.SetActive(false);
			SniperScript.attack = false;
			cam7.SetActive(true);
			cam.SetActive(false);
			// counterspotter makes the static sound flag be raised only once, although this block
			// repeats every frame.
			if(counterspotter == 0)
			{
				sound = true;
				counterspotter = 1;
			}
			// Stores level completion under two keys. pass = true also hides the pause button in
			// OnGUI.
			PlayerPrefs.SetString("level2cleared","true");
			pass = true;
			PlayerPrefs.SetInt("Level2Completed" , 1);
			rigidbody.isKinematic = true;
		}
		}
	}
	public void OnGUI()
	{
		GUI.skin =guiSkin;
		GUI.depth = 0;
		
		// Health bar. The first two lines only compute widths; the drawing happens in the loop
		// below.
		if(playerHealth <= 1000 && playerHealth >= 0)
		{
			clockBGWidth = Screen.width * 0.292f/10;
			if(playerHealth > 0){
				// At full health, currentHealth is still 100 from Start, so the width is 100/100 ×
				// btnHealthWidth / 1.5; below full, the same fraction uses playerHealth / 1000.
				if(playerHealth == 1000){
					newBarWidth = currentHealth/100 * btnHealthWidth/1.5f;
					clockBGWidth = newBarWidth;      //created offset
				}
				else{
					currentHealth = playerHealth;
					newBarWidth = currentHealth/1000 * btnHealthWidth/1.5f;
				}
				
				
				
									if(playerHealth > 0)
								{
				// playerHealth / 50 is a float division, so 1000 draws segments 0 to 20 (21
				// segments) and 475 draws 0 to 9 (10 segments). Each segment rises by SH × 0.01,
				// its own height, so the segments stack without gaps.
				for(int i = 0;i <=playerHealth/50;i++){//created offset
					GUI.DrawTexture(new Rect(SW * 0.05f,SH * 0.9f + (10*i * -SH * 0.001f) ,SW * 0.0312f, SH * 0.01f), clockFG);
				}}
			}
		}
		
		// The pause button only shows while no pass, fail or game-over flag is set, in this script
		// or in the others listed here.
		if(!isPause && !Spotter.pass && !pass && !snipermove2.pass && !enemylength.pass && !Spotter12.pass && !Spotter.isGameOver && !patrolEnemy2.fail && !isGameOver  && !Spotter2.isGameOver && !Spotter12.isGameOver)
		{
			// Pausing sets Time.timeScale to 0, which freezes the movement in Update because every
			// step there scales with Time.deltaTime.
			if(GUI.Button(new Rect(SW *0.9f , SH * 0.01f , SH * 0.108f , SH * 0.108f),texPause,guiSkin.customStyles[0])){
				isPause = true;
				Time.timeScale = 0;
			}
			// Escape pauses the game the same way as the button.
			if(Input.GetKeyDown(KeyCode.Escape)){
				isPause = true;
				Time.timeScale = 0;
			}
		}
	}
	
	public void DrawPauseDialog ()
	{
		// The slider style is sized from the health bar's dimensions before the dialog is drawn.
		guiSkin.horizontalSlider.fixedWidth = btnHealthWidth;
		guiSkin.horizontalSlider.fixedHeight = btnHealthHeight;
		guiSkin.horizontalSliderThumb.fixedWidth = btnHealthWidth * 0.1f;
		guiSkin.horizontalSliderThumb.fixedHeight = btnHealthHeight;
		guiSkin.customStyles[0].fontSize = Screen.width/10;
		GUI.DrawTexture(new Rect((SW * 0.25f), SH * 0.1f, SW * 0.5f, SH * 0.8f), Paused);
		
		
		// Loads scene 0. Time scale and volume are restored here because the pause left
		// Time.timeScale at 0, and that value carries over into the next scene.
		if(GUI.Button (new Rect((SW * 0.33f), SH * 0.58f, (SW * 0.32f), SH * 0.1f), "", guiSkin.customStyles[12]))
		{
			Application.LoadLevel (0);
			AudioListener.volume=1;
			Time.timeScale =1;
			StartCoroutine(Load());
		}
		
		// Resume button: clears isPause, which brings back the pause button, and restarts time.
		if(GUI.Button(new Rect((SW * 0.33f),	SH * 0.3f,(SW * 0.32f), SH * 0.1f),"",  guiSkin.customStyles[13]))
		{
			isPause = false;
			
			Time.timeScale =1;
			AudioListener.volume=1;
		}
		
		if(GUI.Button(new Rect((SW *0.33f), SH * 0.44f,(SW *  0.32f), SH * 0.1f),"",  guiSkin.customStyles[14]))
		{
			// Reloads the current scene. Start then resets all the static flags.
			Application.LoadLevel(Application.loadedLevel);
			AudioListener.volume=1;
			Time.timeScale =1;
			StartCoroutine(Load());
		}
		
		
	}
	
	public  IEnumerator Load()
	{
		// Shows the large handheld activity indicator while the scene loads.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		// A zero-second wait still suspends the coroutine until a later frame.
		yield return new WaitForSeconds (0f);
	}
}
