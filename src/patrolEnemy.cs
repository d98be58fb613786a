/*
 * Runs one enemy. It dies when enemyHealth reaches 0, or when ActionCamBullet.dead is set while
 * one of the enemylength counters equals 1. Dying adds to kills.count, plays Death and destroys
 * EnemyDestroy after 1.5 s. While Death is not playing, an enemy whose name matches a set
 * PlayerPrefs target flag calls Attack every frame. Attack turns toward the player, plays
 * Shot_Rifle, raycasts to lower the current scene's player health, and schedules delay, which
 * fires a bullet through BulletFire.
 */
using UnityEngine;

public class patrolEnemy : MonoBehaviour 
{
	public Texture gameOver;
	private Transform _me;
	public Transform destPoint;
	public float speed;
	public float tempspeed;
	public float localSpeed = 4f;
	public float attackdis;
	public Transform player;
	public Transform playerForDist;
	private bool DeathSound = true;
	
	public int enemyHealth;
	public AudioClip Enemy_DieSound;
	public GameObject EnemyDestroy;
	[System.NonSerialized]
	public static bool fail;
	public int count;

	private LineRenderer lineRenderer;
	public float lineDrawSpeed = 6f;
	private float damage = 0.5f;
	private Animation anim1;
	
	public GameObject bullet;
	public GameObject bulletPosition;
	public GameObject flame;
	public Transform zombieForDist;
	public int bulletSpeed;
	public int zombieActivationDistance = 30;
	public Transform flamePos;
	public Transform raypos;
	private float dist;

	/// <summary>
	/// Start needs an object tagged Eny, and both player and playerForDist point at it. counter is
	/// static, so each enemy's Start resets it to 1 for every instance.
	/// </summary>
	void Start () 
	{	
		anim1 = GetComponent<Animation>();
		fail = false;
		counter = 1;
		enemyHealth = 100;
		player = GameObject.FindWithTag("Eny").transform;
		playerForDist = GameObject.FindWithTag("Eny").transform;
		
		anim = GetComponent<Animator>();
		
		 if(!_me)
         	   _me = transform;
		

	}
	
	// Update is called once per frame
	void Update () 
	{
		 // count latches these three branches so that each runs once per enemy. The death sound
		 // plays only while DeathSound is still true, and only the health branch below clears
		 // DeathSound.
		 if((ActionCamBullet.dead) && ((enemylength1.enemycount == 1)) && (count == 0))
		 {
	
			if(DeathSound)
			{
			kills.count ++;
			PlayerPrefs.SetInt("kills",1);
			if(PlayerPrefs.GetString("Sound Status")=="True")
			audio.PlayOneShot(Enemy_DieSound,20);
			}
			gameObject.animation.Play("Death");
			Destroy(EnemyDestroy,1.5f);
			count = 1;
		 }
		 if((ActionCamBullet.dead) && ((enemylength3.enemycount == 1)) && (count == 0))
		 {
	
			if(DeathSound)
			{
			kills.count ++;
			PlayerPrefs.SetInt("kills",1);
			if(PlayerPrefs.GetString("Sound Status")=="True")
			audio.PlayOneShot(Enemy_DieSound,20);
			}
			gameObject.animation.Play("Death");
			Destroy(EnemyDestroy,1.5f);
			count = 1;
		 }
		 // Same as the two branches above, but this one plays no death sound.
		 if((ActionCamBullet.dead) && ((enemylength2.enemycount == 1)) && (count == 0))
		 {
		 	
			gameObject.animation.Play("Death");
			kills.count ++;
			PlayerPrefs.SetInt("kills",1);
		
			Destroy(EnemyDestroy,1.5f);
			count = 1;
		 }
		
		// This branch has no count latch, so it replays Death and reschedules the destroy every
		// frame while health stays at or below 0. DeathSound limits the kill count and the sound
		// to a single time.
		if(enemyHealth <= 0)
		{	
			if(DeathSound)
			{
			kills.count ++;
			PlayerPrefs.SetInt("kills",1);
			if(PlayerPrefs.GetString("Sound Status")=="True")
			audio.PlayOneShot(Enemy_DieSound,20);
			DeathSound = false;
			}
			gameObject.animation.Play("Death");
			
			Destroy(EnemyDestroy,1.5f);		
		}
		// While Death plays, the body is frozen in position and rotation, and no attack checks
		// run.
		if(anim1.IsPlaying("Death"))
		{
			rigidbody.constraints = RigidbodyConstraints.FreezePositionZ|RigidbodyConstraints.FreezePositionY|RigidbodyConstraints.FreezePositionX|RigidbodyConstraints.FreezeRotation;
		}
		else
		{
			// For N from 1 to 6, an enemy named terrorN attacks each frame while the stored
			// targetN is 1. Each match also sets the shared static counter to 0.
			if((PlayerPrefs.GetInt("target1") == 1) && (gameObject.name == "terror1"))
			{
				counter = 0;
				Attack();
			}
			if((PlayerPrefs.GetInt("target2") == 1) && (gameObject.name == "terror2"))
			{
				counter = 0;
				Attack();
			}
			if((PlayerPrefs.GetInt("target3") == 1) && (gameObject.name == "terror3"))
			{
 				
				counter = 0;
				Attack();			
			}
			if((PlayerPrefs.GetInt("target4") == 1) && (gameObject.name == "terror4"))
			{
 				
				counter = 0;
				Attack();			
			}
			if((PlayerPrefs.GetInt("target5") == 1) && (gameObject.name == "terror5"))
			{
 				
				counter = 0;
				Attack();			
			}
			if((PlayerPrefs.GetInt("target6") == 1) && (gameObject.name == "terror6"))
			{
 				
				counter = 0;
				Attack();			
			}
		}
	}
	
	void takeCoverAnimation()
	{
		gameObject.animation.Play("Crouch");
	}
	
	void takeCoverTrue()
	{
		takeCover = true;
	}
	
	void takeCoverFalse()
	{
		takeCover = false;
	}
	
	[System.NonSerialized]
	public static  bool isZombieHitPlayer = false;
	[System.NonSerialized]
	public static bool isEnemyHitDown = false;
	private bool isZombieHit;
	private bool isZombieRun;
	private bool takeCover = true;
	public float attackDist = 5f;
	private bool bulletQueued;

	
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	
	public Transform target;
	public Transform target2;
	Animator anim;
	[System.NonSerialized]
	public static int counter ;
	
	public void Attack()
	{
		// Each frame the enemy turns a fraction of the remaining angle: at 60 fps that is 9/60, or
		// 15 percent. The next line keeps only the yaw so the enemy stays upright.
		_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime * 9);
		_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);
		
		isZombieRun = false;
		gameObject.animation.Play("Shot_Rifle");
		
		if(anim1.IsPlaying("Shot_Rifle"))
		{
			// Attack runs every frame and queues delay each time. The first delay to run fires one
			// bullet and cancels the rest, so shots come about every 0.8 s while the enemy
			// attacks.
			bulletQueued = true;
			
			Invoke("delay",0.8f);
			
			Vector3 dir = player.transform.position - transform.position;
	
			Vector3 pos = raypos.transform.position;
					

					RaycastHit hit = new RaycastHit();
					int random = Random.Range (0, 5);
					// The ray aims from raypos toward the player's origin with no length limit. A
					// hit on Eny, MainCamera or terrain counts as hitting the player.
					if (Physics.Raycast (pos, dir, out hit)) 
					{
						if(hit.collider.tag == "Eny" || hit.collider.tag == "MainCamera" || hit.collider.tag == "terrain")
						{
							// Scene 4 lowers Spotter1.playerHealth by 2 per physics step of time the
							// ray hits; scene 5 lowers Spotter2.enemyHealth, a whole number, by 2 a
							// frame.
							if(PlayerPrefs.GetInt("dont_reduce_health") == 0)
							{
							if(Application.loadedLevel == 4)
							{
							// Scaling by deltaTime over fixedDeltaTime ties damage to elapsed
							// time: a 0.04 s frame with a 0.02 s physics step removes 4.
							Spotter1.playerHealth -= 2 * Time.deltaTime / Time.fixedDeltaTime;
							}
							
							if(Application.loadedLevel == 5)
							{
							Spotter2.enemyHealth -= 2;
							}
							
							}
							// isZombieHit blocks further attack sounds until ZombieHitPlayer
							// clears it 0.5 s later.
							if(!isZombieHit)
							{
								isZombieHit = true;
								Invoke("ZombieHitPlayer",0.5f);
							}
							
						}
			
						// The reflected vector is used only for the Scene-view debug lines.
						Vector3 pos1 = hit.point - transform.position;	
						Vector3 reflect = Vector3.Reflect(pos1, hit.normal);
						Debug.DrawLine(pos, hit.point, Color.red);
						Debug.DrawRay(hit.point, reflect, Color.green);
					} 
		
		}
	}
			
public void delay()
	{
		// In scene 6, delay and BulletFire each subtract 5, so one queued shot costs Spotter12 10
		// health.
		if(Application.loadedLevel == 6)
			Spotter12.playerHealth -= 5;
		if(bulletQueued)
		{
			BulletFire();
			bulletQueued = false;
		}
		CancelInvoke("delay");
	}
	
	public void BulletFire()
	{
		if(Application.loadedLevel == 6)
			Spotter12.playerHealth -= 5;
		var bullets = Instantiate(bullet, bulletPosition.transform.position, bulletPosition.transform.rotation) as GameObject;
		Vector3 bulletDirection = GameObject.FindWithTag("Eny").transform.position - bullets.transform.position;
		// The direction is not normalised, so the force grows with distance: 10 units away with
		// bulletSpeed 50 gives a force of 500. Each bullet is destroyed after 2 s.
		bullets.rigidbody.AddForce(bulletDirection*bulletSpeed);
		Destroy(bullets,2f);
	}

	public void ZombieHitPlayer()
	{
		// Random.Range over ints excludes the upper bound, so this picks 0 or 1. The else belongs
		// to the inner if, so neither clip plays unless "Sound Status" is "True".
		int randomZombieAttackSound = Random.Range(0,2);
		if(PlayerPrefs.GetString("Sound Status")=="True")
		if(randomZombieAttackSound == 0)
		   audio.PlayOneShot(zombieAttack1,2);
		else
		   audio.PlayOneShot(zombieAttack2,2);
		isZombieHit = false;
	}

void ReloadAnimStop()
	{
		isEnemyHitDown = false;
	}

void OnGUI () 
	{
	}
}
