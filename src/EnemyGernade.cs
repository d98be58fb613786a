/*
 * Drives one grenade-throwing enemy. While the player is within zombieActivationDistance of
 * zombieForDist, it walks toward destPoint. Once it is within attackDist, it turns to face the
 * player, freezes its Rigidbody, and switches between an attack pose and a crouch. attack_bool
 * paces the attacks: it is first set 2.5 s after Start and set again 4 s after each attack, and
 * each attack schedules BulletFire. When enemyHealth reaches zero, the Death animator flag takes
 * over every frame.
 */
using UnityEngine;

[System.Serializable]
public class EnemyGernade : MonoBehaviour {

	LineRenderer lineRenderer;
  	public float counter;
	float dist;
	Animator anim;
	public int enemyHealth;
	public AudioClip Enemy_DieSound;
	bool DeathSound = true;

	public GameObject bullet;
	public GameObject bulletPosition;
	public GameObject EnemyDestroy;
	public int bulletSpeed;

	public int zombieActivationDistance = 30;
  	public float bulletLifeTime;
	public float attackDist = 5;
	float tempspeed;
	public float localSpeed = 4.0f;
	public Transform player;
	public Transform model;
	 Transform _me;
	 public Transform zombieForDist;
 	public Transform playerForDist;
	public Transform destPoint;
 	public Transform raypos;
	
	bool isZombieHit;
	bool isZombieRun;
	bool attack_bool;
	bool bulletQueued;
	/// <summary>
	/// These flags are static, so every instance shares one value, and each instance's Start sets
	/// both back to false.
	/// </summary>
	public static bool isZombieHitPlayer;
	public static bool isEnemyHitDown;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	float nextFire;
	float fireRate = 1.5f;
	/// <summary>
	/// This gates BulletFire: it is cleared when a bullet spawns and set again 2 s later by
	/// setFlag, so spawns are at least 2 s apart.
	/// </summary>
	bool instGernade = true;
	
	void Start()
	{
		anim = GetComponent<Animator>();
		isZombieHitPlayer = false;
		isEnemyHitDown = false;
		enemyHealth = 100;
		player = GameObject.FindWithTag("Player").transform;
		playerForDist = GameObject.FindWithTag ("Player").transform;
		tempspeed = localSpeed;
		if (!_me) _me = transform;
		// The enemy cannot attack during its first 2.5 s; until Attack_func runs, reaching
		// attackDist only makes it crouch.
		Invoke("Attack_func", 2.5f);
	}

	void Attack_func()
	{
		attack_bool = true;
	}

	void Update()
	{
		// The player is looked up by tag every frame; FindWithTag returns null when nothing
		// carries the tag, and reading transform from null throws.
		player = GameObject.FindWithTag("Player").transform;
		playerForDist = GameObject.FindWithTag ("Player").transform;

		if(enemyHealth <= 0)
		{
			if(DeathSound==true)
			{
				// Sound plays only when the stored "Sound Status" string is exactly "True";
				// DeathSound limits it to one play instead of one per frame of death.
				if(PlayerPrefs.GetString("Sound Status")=="True")
					GetComponent<AudioSource>().PlayOneShot(Enemy_DieSound,20.0f);
				DeathSound = false;
			}
			
			anim.SetBool("Death",true);
			anim.SetBool ("Attack", false);
			anim.SetBool ("Idle", false);
			anim.SetBool ("Move", false);
			anim.SetBool ("Crouch", false);
			Destroy(EnemyDestroy,2.5f);
		}
		// Nothing shown clears Death once it is set, so from then on every frame freezes the body
		// and skips both movement branches.
		if(anim.GetBool("Death"))
		{
			anim.SetBool ("Attack", false);
			anim.SetBool ("Idle", false);
			anim.SetBool ("Move", false);
			anim.SetBool ("Crouch", false);
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
		}
		else if(Vector3.Distance(playerForDist.position, zombieForDist.position) <= zombieActivationDistance)
		{
			// The enemy approaches only while it is farther than attackDist from destPoint and not
			// hit down; this branch restores the speed saved at Start and unfreezes the body that
			// the attack branch froze.
			if(Vector3.Distance(_me.position, destPoint.position) > attackDist  && !isEnemyHitDown && !anim.GetBool("Death"))
			{
				anim.SetBool ("Attack", false);
				anim.SetBool ("Idle", false);
				anim.SetBool ("Move", false);
				anim.SetBool ("Crouch", false);
				localSpeed = tempspeed;
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				isZombieHitPlayer = false;
				_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(destPoint.position - _me.position), Time.deltaTime*9);	
	    		// Only yaw is kept, so the enemy stays upright when the target sits above or below
	    		// it.
	    		_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0.0f);
				var movement = _me.TransformDirection (0.0f, 0.0f, localSpeed);
				// The enemy moves along its own forward axis at localSpeed per second; for
				// example, 4 at 60 fps is about 0.067 units per frame.
				GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + movement*Time.deltaTime);
				anim.SetBool ("Move", true);
		        if(!isZombieRun)
						isZombieRun = true;
			}
			if(Vector3.Distance(_me.position, destPoint.position) <= attackDist)
			{
				_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime*9);	
	    		_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0.0f);
				// This uses localSpeed as earlier frames left it: on the first frame inside
				// attackDist it is still the approach speed, and after that it is 0.
				var movement = _me.TransformDirection (0.0f, 0.0f, localSpeed);
				GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + movement*Time.deltaTime);

				if(attack_bool == true)
				{
					localSpeed = 0;	
					GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
					anim.SetBool ("Crouch", false);
					anim.SetBool ("Attack", true);
					anim.SetBool ("Move", false);
					// Clearing attack_bool at once stops this block from re-running next frame;
					// Attack_true reopens it 4 s later, and the bullet fires 0.5 s into the
					// attack.
					Attack_false();
					Invoke("Attack_true", 4);
					Invoke("BulletFire",0.5f);
				}
				else
				{
					anim.SetBool ("Crouch", true);
					anim.SetBool ("Attack", false);
					anim.SetBool ("Move", false);
					localSpeed = 0;
					GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
				}
			}
		}
	}

	void Attack_true()
	{
		attack_bool = true;
	}

	void Attack_false()
	{
		attack_bool = false;
	}

	void resetFlag () {
		instGernade = false;
	}

	void setFlag() {
		instGernade = true;
	}

	void BulletFire()
	{
	  	if (instGernade) {	
			GameObject clone = Instantiate(bullet, bulletPosition.transform.position, bulletPosition.transform.rotation) as GameObject;
	
	  		// The force is the raw offset to the player times bulletSpeed, so distance scales it:
	  		// 10 units away with bulletSpeed 50 gives a force of 500.
	  		var dir = GameObject.FindWithTag("Player").transform.position - clone.transform.position;
			clone.GetComponent<Rigidbody>().AddForce(dir*bulletSpeed);
			Destroy(clone, 2);
			resetFlag();
			Invoke("setFlag", 2);
		}
	}

	void ZombieHitPlayer()
	{
		// The integer overload excludes the upper bound, so this picks 0 or 1, giving an even
		// choice of clip.
		int randomZomb = Random.Range(0,2);
		if(PlayerPrefs.GetString("Sound Status")=="True")
		if(randomZomb == 0)
			GetComponent<AudioSource>().PlayOneShot(zombieAttack1,2.0f);
		else
			GetComponent<AudioSource>().PlayOneShot(zombieAttack2,2.0f);
		isZombieHit = false;
	}

	void ReloadAnimStop()
	{
		isEnemyHitDown = false;
	}


}
