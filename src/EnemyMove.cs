/*
 * Drives one enemy through three phases. While counter is 1 or 3 it patrols, walking to target and
 * then to target2, and switches leg on reaching attackdis. While SniperScript.counter is 1 it
 * stops patrolling, and if the "Eny" object is within zombieActivationDistance it advances on
 * destPoint, then alternates between crouching in cover and attacking. Attack turns toward the
 * player, raycasts, and schedules a muzzle flash, a bullet through delay after 0.8 s and an attack
 * sound. At zero health it plays the death sound once, sets Death, freezes the rigidbody and
 * destroys EnemyDestroy.
 */
using UnityEngine;

public class EnemyMove : MonoBehaviour
{
	private LineRenderer lineRenderer;
	private float dist;
	public float lineDrawSpeed = 6f;
	public GameObject bullet;
	public GameObject bulletPosition;
	public GameObject flame;
	public Transform zombieForDist;
	public Transform playerForDist;
	public int bulletSpeed;
	public int zombieActivationDistance = 30;
	public Transform destPoint;
	public Transform flamePos;
	public Transform raypos;
	/// <summary>
	/// Static, so every enemy shares it; this class only ever clears it.
	/// </summary>
	public static bool isZombieHitPlayer;
	/// <summary>
	/// Static and shared; while true it blocks the advance toward destPoint, and ReloadAnimStop
	/// clears it.
	/// </summary>
	public static bool isEnemyHitDown;
	private bool isZombieHit;
	private bool isZombieRun;
	private bool takeCover = true;
	private bool bulletQueued;
	public float attackDist = 5f;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	public Transform target;
	public Transform target2;
	private Animator anim;
	/// <summary>
	/// Patrol state: 1 heads for target, 3 heads for target2, and 0 (set while SniperScript.counter
	/// is 1) stops both patrol blocks.
	/// </summary>
	public int counter = 1;
	public Texture gameOver;
	private Transform _me;
	public float speed;
	public float tempspeed;
	public float localSpeed = 4;
	public float attackdis;
	public Transform player;
	/// <summary>
	/// Makes the death sound play only on the first frame with health at or below 0.
	/// </summary>
	private bool DeathSound=true;
	public int enemyHealth;
	public AudioClip Enemy_DieSound;
	public GameObject EnemyDestroy;
	public static bool fail;
	private float damage = 0.5f;

	void Start()
	{
		counter=1;
		enemyHealth=100;
		// Both player references come from the first object tagged "Eny"; if none exists, reading
		// .transform throws and Start stops here.
		player = GameObject.FindWithTag("Eny").transform;
		playerForDist = GameObject.FindWithTag("Eny").transform;
		anim = GetComponent<Animator>();
		if (!_me) _me = transform;
	}

	void Update()
	{
		if(counter==1)
		{
		// Two moves stack each frame: MoveTowards at speed, plus a rigidbody push forward at
		// localSpeed, so the actual pace depends on both.
		float distCovered = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position,target.position,distCovered);
		anim.SetBool("Crouch", false);
		anim.SetBool("Attack",false);
		anim.SetBool("Idle", false);
		anim.SetBool("Move",true);
		_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(target.position - _me.position), Time.deltaTime * 9); 
		
		// Keeps only the yaw, so the enemy stays upright while it turns.
		_me.eulerAngles = new Vector3(0,(_me.eulerAngles.y),0);
		
		var movement = _me.TransformDirection(0, 0, localSpeed);
		rigidbody.MovePosition( rigidbody.position + movement * Time.deltaTime  );
		
		// Inside attackdis the body becomes kinematic and the patrol switches to target2; e.g.
		// attackdis 1 at distance 0.8 sets counter to 3.
		if(Vector3.Distance(transform.position,target.position)>attackdis)
			{
		rigidbody.isKinematic = false;
			}
			else
			{
		rigidbody.isKinematic = true;
		counter=3;
			}
		}

		// This check comes after the block above, so a switch from 1 to 3 starts moving toward
		// target2 in the same frame, while the switch back to 1 acts next frame.
		if(counter==3)
		{
		float distCovered = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position,target2.position,distCovered);
		anim.SetBool("Crouch", false);
		anim.SetBool("Attack",false);
		anim.SetBool("Idle", false);
		anim.SetBool("Move",true);
		_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(target2.position - _me.position), Time.deltaTime * 9); 
		
		_me.eulerAngles = new Vector3(0,(_me.eulerAngles.y),0);
		
		var movement = _me.TransformDirection(0, 0, localSpeed);
		rigidbody.MovePosition( rigidbody.position + movement * Time.deltaTime  );

			if(Vector3.Distance(transform.position,target2.position)>attackdis)
			{
			rigidbody.isKinematic = false;
			}
			else
			{
			rigidbody.isKinematic = true;
			counter=1;
			}
		}

		if (enemyHealth <= 0)
		{
			if(DeathSound==true)
				{
					if(PlayerPrefs.GetString("Sound Status")=="True")
					audio.PlayOneShot(Enemy_DieSound,20);

					DeathSound=false;

				}
			anim.SetBool("Death", true);
			anim.SetBool("Attack",false);
			anim.SetBool("Idle", false);
			anim.SetBool("Move",false);
			anim.SetBool("Crouch", false);
			Destroy(EnemyDestroy,1.5f);
		}
		// Because of the else-if, a dead enemy never reaches the sniper-phase logic below.
		if(anim.GetBool("Death"))
			{
			anim.SetBool("Attack",false);
			anim.SetBool("Idle", false);
			anim.SetBool("Move",false);
			anim.SetBool("Crouch", false);
			rigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
			}

		else if (SniperScript.counter == 1)
		{
			counter=0;

			// Beyond the activation distance the enemy does nothing; e.g. with the default 30, a
			// distance of 31 leaves it idle.
			if(Vector3.Distance(playerForDist.position,zombieForDist.position) > zombieActivationDistance)
				{
				}
			else
			{

		if(Vector3.Distance(_me.position,destPoint.position)>attackDist && !isEnemyHitDown && !anim.GetBool("Death"))
		{
			anim.SetBool("Attack",false);
			anim.SetBool("Idle", false);
			anim.SetBool("Move",false);
					anim.SetBool("Crouch", false);
					// Cover and attack set localSpeed to 0, so advancing restores it from
					// tempspeed.
					localSpeed=tempspeed;
			rigidbody.constraints = RigidbodyConstraints.None;
			isZombieHitPlayer = false;
			_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(destPoint.position - _me.position), Time.deltaTime * 9); 
			
			_me.eulerAngles = new Vector3(0,(_me.eulerAngles.y),0);
			
			var movement = _me.TransformDirection(0, 0, localSpeed);
			rigidbody.MovePosition( rigidbody.position + movement * Time.deltaTime  );
			anim.SetBool("Move",true);
			if(isZombieRun!=true)
					{
						isZombieRun=true;
					}
		} 
		if(Vector3.Distance(_me.position,destPoint.position)<=attackDist)
			{
					// Each state schedules the flip to the other after 4 s.
					if (takeCover)
						{
						anim.SetBool("Crouch",true) ;
						anim.SetBool("Attack",false) ;
						anim.SetBool("Move",false) ;
						localSpeed=0 ;
						rigidbody.constraints = RigidbodyConstraints.None ;
						Invoke ("takeCoverFalse", 4.0f) ;
						}
					else 
						{
						localSpeed=0 ;
						Attack () ;
						// Position and rotation are frozen while it fires, so Attack can only turn
						// it through _me.rotation.
						rigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation  ;
						Invoke ("takeCoverTrue", 4.0f) ;
						}
		}
		}
	}
	}

	public void Spark()
	{
		// The flash object is removed 0.09 s after it spawns.
		var flash = (GameObject) Instantiate(flame, flamePos.position, flamePos.rotation);
		Destroy(flash, 0.09f);
	}
	public void takeCoverAnimation()
	{
		anim.SetBool("Crouch",true);
		anim.SetBool("Attack",false);
		anim.SetBool("Move",false);
	}
	/// <summary>
	/// Called only by name through Invoke, so renaming it breaks the cover cycle.
	/// </summary>
	public void takeCoverTrue()
	{
		takeCover = true;
	}
	public void takeCoverFalse()
	{
		takeCover = false;
	}
	public void Attack()
	{
		// When called from Update, localSpeed is 0, so the MovePosition below leaves it in place
		// and only the turn has effect.
		_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime * 9); 
		
		_me.eulerAngles = new Vector3(0,(_me.eulerAngles.y),0);

		var movement = _me.TransformDirection(0, 0, localSpeed);
		rigidbody.MovePosition( rigidbody.position + movement * Time.deltaTime  );
		
		isZombieRun = false;
		anim.SetBool("Attack",true);
		anim.SetBool("Crouch",false);
		anim.SetBool("Move",false);
		if (anim.GetBool("Attack"))
			{
				Invoke("Spark",0.09f);
				// delay fires one bullet 0.8 s later only if this flag is still set.
				bulletQueued = true;
				Invoke("delay",0.8f);
				var direction = player.position - raypos.position;
				RaycastHit hitinfo;
				int colorgenerate = Random.Range(0,5);
				if(Physics.Raycast(raypos.position,direction, out hitinfo))
				{
				// isZombieHit stops a second attack sound from being scheduled until
				// ZombieHitPlayer clears the flag 0.5 s later.
				if((hitinfo.collider.tag == "Eny" || hitinfo.collider.tag == "MainCamera") && isZombieHit!=true)
					{
						isZombieHit = true;
				Invoke("ZombieHitPlayer", 0.5f);
					}

				}
			}			
	}
	public void delay()
	{
		if (bulletQueued)
			{
				BulletFire();
				bulletQueued = false;
			}
				// Cancelling the other pending delay calls means several Attack calls within 0.8 s
				// produce one bullet.
				CancelInvoke("delay");
	}
	public void BulletFire()
	{
		var bullets = (GameObject) Instantiate(bullet, bulletPosition.transform.position, bulletPosition.transform.rotation);
		
		// dir is not normalized, so force grows with distance; e.g. 10 units away with bulletSpeed
		// 50 gives a force of magnitude 500.
		var dir = GameObject.FindWithTag("Eny").transform.position - bullets.transform.position;
		bullets.rigidbody.AddForce(dir * bulletSpeed);
		Destroy(bullets, 2f);
	}
	public void ZombieHitPlayer()
	{
		// Integer Range excludes the maximum, so rs is 0 or 1.
		int rs = Random.Range(0,2);
		// The else binds to the inner if; with sound off nothing plays, but isZombieHit is still
		// cleared.
		if(PlayerPrefs.GetString("Sound Status")=="True")
		if(rs==0)
			audio.PlayOneShot(zombieAttack1,2);
		else
			audio.PlayOneShot(zombieAttack2,2);
		isZombieHit = false;
	}
	public void ReloadAnimStop()
	{
		isEnemyHitDown = false;
	}
	void OnGUI()
	{
		// fail is static, so any instance draws the texture in a fixed 500×500 pixel rectangle at
		// (200, 200).
		if(fail)
		GUI.DrawTexture(new Rect(200, 200, 500, 500), gameOver);
	}
}
