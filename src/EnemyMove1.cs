/*
 * Drives an enemy that turns toward the object tagged "Eny", shoots at it and plays a one-time
 * death sequence. Each Update first picks one branch: death from the shared ActionCamBullet.dead
 * flag, death from its own enemyHealth, or Attack. A second check then either freezes the
 * rigidbody while the Death clip plays or, when SniperScript.counter is 1, makes the body
 * kinematic and attacks. Attack raycasts toward the player and drains Spotter.playerHealth on a
 * hit. It also schedules delay, which spawns a bullet, and ZombieHitPlayer, which plays an attack
 * sound. The static fields are shared by every instance.
 */
using UnityEngine;
[System.Serializable]
public class EnemyMove1 : MonoBehaviour {
 private LineRenderer lineRenderer     ;
 private float dist                    ;
 public float lineDrawSpeed            ;
 public GameObject bullet              ;
 public GameObject bulletPosition      ;
 public GameObject flame               ;
 public Transform zombieForDist        ;
 public Transform playerForDist        ;
 public int bulletSpeed                ;
 public int zombieActivationDistance   ;
 public Transform destPoint            ;
 public Transform flamePos             ;
 public Transform raypos               ;
 [System.NonSerialized]
public static bool isZombieHitPlayer  ;
 [System.NonSerialized]
public static bool isEnemyHitDown     ;
 private bool isZombieHit              ;
 private bool isZombieRun              ;
 private bool takeCover                ;
 private bool bulletQueued             ;
 public float attackDist               ;
 public AudioClip zombieAttack1        ;
 public AudioClip zombieAttack2        ;
 public Transform target               ;
 public Transform target2              ;
 private Animator anim                 ;
 [System.NonSerialized]
public static int counter             ;
 public Texture gameOver               ;
 private Transform _me                 ;
 public float speed                    ;
 public float tempspeed                ;
 public float localSpeed               ;
 public float attackdis                ;
 public Transform player               ;
 private bool DeathSound               ;
 public int enemyHealth                ;
 public AudioClip Enemy_DieSound       ;
 public GameObject EnemyDestroy        ;
 [System.NonSerialized]
public static bool fail               ;
 public Animation anim1                ;
 public GameObject lastgui             ;
 public GameObject lastgui1            ;
 public GameObject lastgui2            ;
 public GameObject lastcube            ;  
	private float damage                  ;
 
	// Use this for initialization
	public EnemyMove1() {
		lineDrawSpeed           =  6;
		zombieActivationDistance=  30;
		takeCover               =  true;
		attackDist              =  5;
		localSpeed              =  4;
		DeathSound              =  true;
		damage                  =  0.5f;
}
	/// <summary>
	/// Each enemy that starts resets the shared statics fail and counter. Health always begins at
	/// 100, whatever the Inspector holds.
	/// </summary>
	public virtual void Start() {

	anim1 = GetComponent<Animation>();
	fail = false; 
	counter = 1;
	enemyHealth = 100;
	// Whatever the Inspector holds, player is the object tagged "Eny".
	player = GameObject.FindWithTag("Eny").transform;
	playerForDist= GameObject.FindWithTag("Eny").transform;
	// _me caches this transform for Attack's rotation and is assigned only while still unset.
	if(!_me) _me = transform;
}
	public virtual void Update() {

	// The dead branch takes priority over the health check, and Attack runs here only when
	// neither applies and sniper mode is off; the sniper branch below attacks while it is on.
	if(ActionCamBullet.dead) 
		{
			if(lastgui!=null){
			lastgui.SetActive(false);
			lastgui1.SetActive(false);
			lastgui2.SetActive(false);
			lastcube.SetActive(false);
			}
			
			if(!anim1.IsPlaying("Death")) animation.Play("Death");
			
			// DeathSound makes the kill count, the kills pref and the death sound happen once per
			// enemy, even though this branch runs every frame until the object is destroyed.
			if(DeathSound) 
			{
			kills.count++;
		    	      PlayerPrefs.SetInt("kills",1);
			             
			if(PlayerPrefs.GetString("Sound Status")=="True")
			audio.PlayOneShot(Enemy_DieSound, 20f);
			
			DeathSound = false;}
			Destroy(EnemyDestroy, 1.5f);
		} else if(enemyHealth <= 0) {
			if(DeathSound) 
			{
			kills.count++;
		    	      PlayerPrefs.SetInt("kills",1);
			if(PlayerPrefs.GetString("Sound Status")=="True")
			audio.PlayOneShot(Enemy_DieSound, 20f);
			DeathSound = false;
		}
			gameObject.animation.Play("Death");
		 Destroy(EnemyDestroy, 1.5f);

		}
else if(SniperScript.counter != 1) {

		Attack();
		}

// This runs after the branch above. The body stays frozen while Death plays; otherwise sniper mode
// makes it kinematic and clears the shared counter.
if(anim1.IsPlaying("Death")) {
GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

}
		else if(SniperScript.counter == 1) {
		counter = 0;

		GetComponent<Rigidbody>().isKinematic = true;
	Attack();
}

}

public virtual void takeCoverAnimation() {
		animation.Play("Crouch");
	}
	
	public virtual void takeCoverTrue() {
		takeCover = true;
	}
	
	public virtual void takeCoverFalse() {
		takeCover = false;
	}

	public virtual void Attack() {
        // Slerp by deltaTime*9 covers about 9/60, or 15%, of the remaining angle per frame at 60
        // fps, so facing eases in. The next line keeps only yaw.
        _me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime * 9);
   
        _me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);

		isZombieRun = false;
		animation.Play("Shot_Rifle");
        
       		if(anim1.IsPlaying("Shot_Rifle")) {
         // Each frame queues delay 0.8 s ahead, and the flag marks one pending shot. delay fires
         // it, clears the flag and cancels all other pending delay calls, so the stacked Invokes
         // collapse into roughly one bullet per 0.8 s.
         bulletQueued=true;
       				Invoke("delay",0.8f);
     				Vector3 dir = player.position - transform.position;
        			Vector3 pos = raypos.transform.position; 
        			RaycastHit hit;

					int random = Random.Range(0, 5);
					// The ray starts at raypos, but its direction is measured from this object's
					// root position to the player. The first collider hit decides whether damage
					// applies.
					if(Physics.Raycast(pos, dir, out hit)){
					       	
							if(hit.collider.tag == "Eny" || hit.collider.tag=="MainCamera") {
								// Any nonzero "dont_reduce_health" disables damage; the hit costs
								// 1 health per physics step of time while the ray keeps landing.
								if(PlayerPrefs.GetInt("dont_reduce_health")==0) Spotter.playerHealth -= 1 * Time.deltaTime / Time.fixedDeltaTime;
								// isZombieHit stays true until ZombieHitPlayer runs 0.5 s later,
								// so the attack sound is scheduled at most once per half second
								// however many frames hit.
								if(!isZombieHit) {
									isZombieHit = true;
									Invoke("ZombieHitPlayer", 0.5f);
								}	
							}
       
        							// The reflection is only drawn in the Scene view and has no
        							// effect on gameplay.
        							Vector3 incoming = hit.point - transform.position;
        							Vector3 reflected = Vector3.Reflect(incoming, hit.normal);
       		 									Debug.DrawLine(pos, hit.point, Color.red);
        		

        									Debug.DrawRay(hit.point, reflected, Color.green);
					}
  			}
	}
public virtual void delay() {
if(bulletQueued) {
BulletFire();
bulletQueued=false;
}
CancelInvoke("delay");
}
	public virtual void BulletFire() {
		GameObject bullets = Instantiate(bullet, bulletPosition.transform.position, bulletPosition.transform.rotation) as GameObject;
		
		// The force scales with the unnormalised distance. A target 10 units away gets twice the
		// push of one 5 units away, and the bullet is removed after 2 seconds either way.
		Vector3 direction = GameObject.FindWithTag("Eny").transform.position - bullets.transform.position;
			bullets.rigidbody.AddForce(direction * bulletSpeed); 
			
		Destroy(bullets, 2);
	}
	
	public virtual void ZombieHitPlayer() {
		
		// With int bounds, Range excludes 2, so 0 or 1 picks evenly between the clips. The
		// brace-less else binds to the inner if, so the sound setting gates both.
		int zombieAttack = Random.Range(0, 2);
		if(PlayerPrefs.GetString("Sound Status")=="True")
		if(zombieAttack == 0) audio.PlayOneShot(zombieAttack1, 2f);
		else audio.PlayOneShot(zombieAttack2, 2f);
		
		// This is cleared whatever the sound setting, so the next hit can schedule another sound.
		isZombieHit = false;
	}
	

	
public virtual void ReloadAnimStop() {
		isEnemyHitDown = false;
	}
}
