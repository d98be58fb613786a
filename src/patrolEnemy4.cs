/*
 * Keeps the enemy in place, turns it toward the object tagged "Eny" and shoots at it each frame
 * until it dies. It dies when enemyHealth reaches zero, or by a sniper kill: ActionCamBullet.dead
 * while enemylength1, enemylength2 or enemylength3 has an enemycount of 1. Attack starts
 * Shot_Rifle, raycasts for direct damage and queues a delayed call to delay, which fires a
 * physical bullet through BulletFire. The static Spotter12.playerHealth is lowered in Attack for
 * level 7, and in delay and BulletFire for level 6. The count field stops the sniper paths and
 * Attack once a sniper kill has been handled.
 */
using UnityEngine;

[System.Serializable]
public class patrolEnemy4 : MonoBehaviour 
{
	LineRenderer lineRenderer;
	
	public float lineDrawSpeed= 6f;
	
	public GameObject bullet;
	public GameObject bulletPosition;

	public GameObject flame;
	public Transform zombieForDist;

	public int bulletSpeed;

	public int zombieActivationDistance=30;

	public Transform destPoint;
	public Transform flamePos;

	public Transform raypos;
	public static bool isZombieHitPlayer;
	public static bool isEnemyHitDown;
	bool isZombieHit;
	bool isZombieRun;
	bool takeCover= true;
	
	bool bulletQueued;
	float dist;

	public float attackDist = 5f;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	Animation anim1;
	public Transform target;
	public Transform target2;
	Animator anim;
	public static int counter;
	public Texture gameOver;
	 Transform _me;
	
	public float speed;
	public float tempspeed;
	public float localSpeed= 4;
	public float attackdis;
	
	public Transform player;
	public Transform playerForDist;
	
	bool DeathSound=true;
	public int enemyHealth;
	public AudioClip Enemy_DieSound;
	public GameObject EnemyDestroy;
	public static bool fail;
	public int count=0;
	float damage=0.5f;

	// Use this for initialization
	public void  Start ()
	{
		anim1 = GetComponent <Animation>() ;
	
		fail = false;
		counter = 1;

		enemyHealth=100;
		// Both fields get the same tagged object. FindWithTag returns null when no object has the
		// tag, and then .transform throws.
		player=GameObject.FindWithTag("Eny").transform;
		playerForDist=GameObject.FindWithTag("Eny").transform;
		anim=GetComponent<Animator>();
		if(!_me)
			_me = transform;
		
	}
	
	// Update is called once per frame
	public void  Update () 
	{
		// The three sniper checks share the count guard, so at most one of them ever runs for this
		// instance. The first two add a kill only while DeathSound is true. The third adds one
		// without that check.
		if (ActionCamBullet.dead && enemylength1.enemycount == 1 && count == 0)
		{
			if(DeathSound)
			{
				kills.count++;
				PlayerPrefs.SetInt ("kills", 1);
				if(PlayerPrefs.GetString("Sound Status")=="True")
				audio.PlayOneShot(Enemy_DieSound,20);
			}
			gameObject.animation.Play("Death");
			Destroy (EnemyDestroy,1.5f);		
			count=1;
		}


		if (ActionCamBullet.dead && enemylength3.enemycount == 1 && count == 0)
		{
			if(DeathSound)
			{
				kills.count++;
				PlayerPrefs.SetInt ("kills", 1);
				if(PlayerPrefs.GetString("Sound Status")=="True")
				audio.PlayOneShot(Enemy_DieSound,20);
			}
			gameObject.animation.Play("Death");
			Destroy (EnemyDestroy,1.5f);		
			count=1;
		}



		if (ActionCamBullet.dead && enemylength2.enemycount == 1 && count == 0)
		{
			gameObject.animation.Play("Death");
			kills.count++;
			PlayerPrefs.SetInt ("kills", 1);
			Destroy (EnemyDestroy,1.5f);		
			count=1;
		}



		// DeathSound limits the kill count and the sound to the first dead frame. Death and the
		// 1.5 s Destroy are issued again on each frame while health stays at or below zero.
		if (enemyHealth<=0) {
			
			if(DeathSound)
			{
					kills.count++;
					PlayerPrefs.SetInt ("kills", 1);
					if(PlayerPrefs.GetString("Sound Status")=="True")
					audio.PlayOneShot(Enemy_DieSound,20);
					DeathSound=false;
			}

			gameObject.animation.Play("Death");

			Destroy (EnemyDestroy,1.5f);
			// to stop sliding of dead enemies	
			if(anim1.IsPlaying("Death"))
				rigidbody.constraints=RigidbodyConstraints.FreezeAll;
		}
		else if (count == 0)
		{
			// Attack runs every frame the enemy is alive and not shot by the sniper.
			Attack();
		}
	}

	public  void  takeCoverAnimation()
	{
		gameObject.animation.Play("Crouch");
	}

	public void takeCoverTrue()
	{
		takeCover=true;
	}
	public void takeCoverFalse()
	{
		takeCover=false;
	}




	public void Attack()
	{
			// The blend factor is 9 * deltaTime, about 15% of the remaining angle per frame at 60
			// fps. The following line keeps only the yaw, so the enemy never tilts toward a higher
			// or lower target.
			_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.transform.position - _me.position), Time.deltaTime*9);
			_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0);
			
			isZombieRun=false;
			
			gameObject.animation.Play("Shot_Rifle");
			// The shot and the raycast happen only on frames where the Animation component reports
			// Shot_Rifle as playing.
			if(anim1.IsPlaying("Shot_Rifle"))
			{
				bulletQueued=true;
				// Attack schedules delay on every firing frame. When the first call runs, its
				// CancelInvoke drops the others that are pending, so queued shots come about once
				// per 0.8 s.
				Invoke("delay",0.8f);
				 // The ray starts at raypos, but its direction is measured from the enemy's own
				 // position to the player.
				 Vector3 dir = player.transform.position - transform.position;
			    Vector3 pos=raypos.transform.position;
			    RaycastHit hit = new RaycastHit();
			    int r=Random.Range(0,5);
			    if (Physics.Raycast(pos, dir, out hit))
			    {
	
			        // Damage and the hit sound apply only when the ray first hits one of these
			        // three tags. Any other collider, such as a wall between them, blocks the
			        // damage.
			        if (hit.collider.tag == "Eny"||hit.collider.tag == "MainCamera"||hit.collider.tag == "terrain")
			        {
						// Takes 2.2 health per physics step of time, only in level 7 and only
						// when dont_reduce_health is 0. That is 110 per second at any frame rate.
						if(PlayerPrefs.GetInt("dont_reduce_health") == 0 && Application.loadedLevel == 7){
							Spotter12.playerHealth -=2.2f * Time.deltaTime / Time.fixedDeltaTime;							
						}
						// isZombieHit stays true until ZombieHitPlayer runs 0.5 s later, so the
						// hit sound starts at most once in each such window.
						if(!isZombieHit)
						{
						isZombieHit = true;
						
						Invoke("ZombieHitPlayer",0.5f);			
					
						}
			        }
					// These lines draw only in the Scene view and have no effect on gameplay.
					Vector3 inDirection = hit.point - transform.position;
					Vector3 outDirection = Vector3.Reflect(inDirection, hit.normal);  
					Debug.DrawLine(pos, hit.point, Color.red); 
					Debug.DrawRay(hit.point, outDirection, Color.green); 
			    }
				
			}		
	}
	
	
	public void delay()
	{
		// In level 6, delay takes 5 health even when no shot is queued. With a queued shot
		// BulletFire takes another 5, for 10 per shot.
		if(Application.loadedLevel==6)
			Spotter12.playerHealth-=5;
		if (bulletQueued)
		{
			BulletFire ();
			bulletQueued=false;
		}
		CancelInvoke("delay");
	}



	public void BulletFire()
	{
		if(Application.loadedLevel==6)
			Spotter12.playerHealth-=5;

		GameObject bulletObject = Instantiate (bullet,bulletPosition.transform.position,bulletPosition.transform.rotation)as GameObject;
		// The force is the full vector to the target times bulletSpeed, so it grows with distance.
		// At 10 units with bulletSpeed 50 the force is 500.
		Vector3 forwardVelocity =  GameObject.FindWithTag("Eny").transform.position-bulletObject.transform.position;
		bulletObject.rigidbody.AddForce(forwardVelocity*bulletSpeed);

		Destroy(bulletObject, 2f);
	}

	public void ZombieHitPlayer()
	{
			// The integer Random.Range excludes its maximum, so i is 0 or 1. The else belongs to
			// the inner if, so with sound off nothing plays.
			int i = Random.Range(0,2);
			if(PlayerPrefs.GetString("Sound Status")=="True")
			if(i == 0)
				audio.PlayOneShot(zombieAttack1,2);
			else
				audio.PlayOneShot(zombieAttack2,2);

			// Clearing the flag lets the next qualifying raycast schedule another hit sound.
			isZombieHit = false;	
	}



	
	public void ReloadAnimStop()
	{
		isEnemyHitDown = false;
	}
	public void OnGUI()
	{

	}
}
