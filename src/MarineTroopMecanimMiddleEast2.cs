/*
 * Drives one enemy soldier each frame. When the object tagged "Eny" is within
 * zombieActivationDistance, the soldier walks toward destPoint. Within attackDist it switches
 * between crouching and attacking on 4-second Invoke timers. Attack turns it toward the target,
 * schedules a muzzle flash, queues a bullet that delay fires 0.8 s later, and raycasts to schedule
 * an attack sound in ZombieHitPlayer. At zero health it sets Death, plays the death clip once,
 * freezes its rigidbody and destroys EnemyDestroy. The static flags isZombieHitPlayer and
 * isEnemyHitDown are shared by every instance, and Start resets them.
 */
using System;
using UnityEngine;
[System.Serializable]
public class MarineTroopMecanimMiddleEast2 : MonoBehaviour
{
	private LineRenderer lineRenderer;
	private float counter;
	private float dist;
	public float lineDrawSpeed;
	private Animator anim;

	public int enemyHealth;

	public AudioClip Enemy_DieSound;
	bool DeathSound;

	public GameObject bullet;
	public GameObject bulletPosition;
	public GameObject flame;
	public GameObject EnemyDestroy;

	public int bulletSpeed;

	public int zombieActivationDistance;

	public float bulletLifeTime;
	public float attackDist;
	float tempspeed;
	public float localSpeed;

	public Transform player;
	public Transform model;
	private Transform _me;
	public Transform zombieForDist;
	public Transform playerForDist;
	public Transform destPoint;

	public Transform flamePos;
	public Transform raypos;

	bool isZombieHit;
	bool isZombieRun;
	bool takeCover;
	bool bulletQueued;



	[System.NonSerialized] 
	public static bool isZombieHitPlayer;
	
	[System.NonSerialized] 
	public static bool isEnemyHitDown;

	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;

	float damage = 0.50f;
	
    /// <summary>
    /// These are starting defaults; Unity may overwrite them with the values saved on the component
    /// in the scene.
    /// </summary>
    public MarineTroopMecanimMiddleEast2 ()
	{
		lineDrawSpeed = 6f;
		DeathSound = true;
		zombieActivationDistance = 30;
		attackDist = 5f;
		localSpeed = 4f;
		takeCover = true;
		damage = 0.50f;
	}
	
	public virtual void Start ()
	{
		
		anim = GetComponent<Animator>();
		
		isZombieHitPlayer = false;
		isEnemyHitDown = false;
		
		// Start overwrites any inspector value, so every instance begins with 100 health.
		enemyHealth = 100;

		// FindWithTag returns null when no object carries the tag, and reading .transform then
		// throws. Both fields end up pointing at the same object.
		player = GameObject.FindWithTag ("Eny").transform;
		playerForDist = GameObject.FindWithTag ("Eny").transform;
		
		// tempspeed keeps the walking speed, because crouch and attack set localSpeed to 0 and the
		// approach branch restores it from here.
		tempspeed = localSpeed;
		if (! _me)
			_me = transform;
	}
	
	public virtual void Spark ()
	{
		GameObject flame2 = Instantiate (flame, flamePos.transform.position, flamePos.transform.rotation) as GameObject;
		// The flash object is removed 0.09 s after it is spawned.
		Destroy (flame2, 0.09f);
	}
	
	public virtual void Update ()
	{
		// This block runs on every frame after death; the DeathSound flag limits the clip to one
		// play.
		if (enemyHealth <= 0) {
			if (DeathSound) {
				if (PlayerPrefs.GetString ("Sound Status") == "True")
					audio.PlayOneShot (Enemy_DieSound,20);
				DeathSound = false;
			}
			anim.SetBool ("Death", true);
			anim.SetBool ("Attack", false);
			anim.SetBool ("Idle", false);
			anim.SetBool ("Move", false);
			anim.SetBool ("Crouch", false);
			
			Destroy (EnemyDestroy, 2.5f);
			
			
		}
		// The Death animator bool, not health, decides this branch, so once it is set the soldier
		// stays frozen and skips all movement.
		if (anim.GetBool ("Death")) {
			anim.SetBool ("Attack", false);
			anim.SetBool ("Idle", false);
			anim.SetBool ("Move", false);
			anim.SetBool ("Crouch", false);
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			
			
		}
		
		else if (Vector3.Distance (playerForDist.position, zombieForDist.position) <= zombieActivationDistance) {
			// Approach runs only while the soldier is farther than attackDist and the shared
			// hit-down flag is clear. Slerp turns it a share of the way each frame, and resetting
			// X and Z keeps only yaw. MovePosition then moves it localSpeed units per second along
			// local forward; for example, 4 units per second at 60 fps is about 0.067 per frame.
			if (Vector3.Distance (_me.position, destPoint.position) > attackDist && ! isEnemyHitDown && ! anim.GetBool ("Death")) {
				
				anim.SetBool ("Attack", false);
				anim.SetBool ("Idle", false);
				anim.SetBool ("Move", false);
				anim.SetBool ("Crouch", false);
				
				localSpeed = tempspeed;
				
				rigidbody.constraints = RigidbodyConstraints.None;
				
				isZombieHitPlayer = false;
				
				_me.rotation = Quaternion.Slerp (_me.rotation, Quaternion.LookRotation (destPoint.position - _me.position), Time.deltaTime * 9);
				
				_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0);
				
				Vector3 velocity = _me.TransformDirection (0, 0, localSpeed);
				
				rigidbody.MovePosition (rigidbody.position + velocity * Time.deltaTime);
				anim.SetBool ("Move", true);
				
				if (! isZombieRun)
					isZombieRun = true;
			}

			// Within attackDist, takeCover picks the phase. While it is true the soldier crouches;
			// otherwise it calls Attack each frame. Each branch calls Invoke every frame, so the
			// first pending call flips the flag 4 s after the phase starts.
			if (Vector3.Distance (_me.position, destPoint.position) <= attackDist)
				if (takeCover) {
					anim.SetBool ("Crouch", true);
					anim.SetBool ("Attack", false);
					anim.SetBool ("Move", false);
					localSpeed = 0;
					rigidbody.constraints = RigidbodyConstraints.None;
					
					Invoke ("takeCoverFalse", 4f);
				} else {
					localSpeed = 0;
					Attack ();
					rigidbody.constraints = RigidbodyConstraints.FreezeAll;
					
					Invoke ("takeCoverTrue", 4f);
				}


		}
		
		
	}
	/// <summary>
	/// Sets the crouch pose only, leaving speed and rigidbody constraints unchanged.
	/// </summary>
	public virtual void takeCoverAnimation ()
	{
		anim.SetBool ("Crouch", true);
		anim.SetBool ("Attack", false);
		anim.SetBool ("Move", false);
	}
	
	public virtual void takeCoverTrue ()
	{
		takeCover = true;
	}
	
	public virtual void takeCoverFalse ()
	{
		takeCover = false;
	}
	
	public virtual void Attack ()
	{
		// This faces player rather than destPoint. Update sets localSpeed to 0 before calling, so
		// MovePosition adds a zero offset and only the rotation changes.
		_me.rotation = Quaternion.Slerp (_me.rotation, Quaternion.LookRotation (player.position - _me.position), Time.deltaTime * 9);
		
		_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0);
		
		Vector3 velocity = _me.TransformDirection (0, 0, localSpeed);
		
		rigidbody.MovePosition (rigidbody.position + velocity * Time.deltaTime);
		
		isZombieRun = false;
		
		anim.SetBool ("Attack", true);
		anim.SetBool ("Crouch", false);
		anim.SetBool ("Move", false);
		
		if (anim.GetBool ("Attack")) 

		{
			// The flash appears 0.09 s after the attack frame.
			Invoke("Spark",0.09f);
			
			bulletQueued = true;
			// bulletQueued lets only one bullet fire per 0.8 s delay even though Attack schedules
			// it every frame.
			Invoke ("delay", 0.8f);
			
			
			Vector3 Direction = player.transform.position - raypos.position;
			RaycastHit hit;
			
			int Chance = UnityEngine.Random.Range (0, 5);
			
			
			// The ray uses an unnormalised direction and infinite length, so it counts only when
			// the first collider hit is tagged "Eny" or "MainCamera". isZombieHit keeps at most
			// one ZombieHitPlayer pending at a time.
			if (Physics.Raycast (raypos.position, Direction, out hit)) {
				if (hit.collider.tag == "Eny" || hit.collider.tag == "MainCamera") {
					
					
					if (! isZombieHit) {
						
						isZombieHit = true;
						Invoke ("ZombieHitPlayer", 0.5f);
					}
					
				}
			}
		}
	}
	
	public virtual void delay ()
	{
		if (bulletQueued) {
			BulletFire ();
			bulletQueued = false;
		}
		
		// CancelInvoke discards every other pending delay call scheduled on later frames, so the
		// next bullet waits for a fresh Attack.
		CancelInvoke ("delay");
		
	}
	
	public virtual void BulletFire ()
	{
		GameObject bulletClone = (GameObject)Instantiate (bullet, bulletPosition.transform.position, bulletPosition.transform.rotation);
		Vector3 Direction;
		
		// Direction is not normalised, so the force grows with distance. For example, a target 10
		// units away with bulletSpeed 50 gives a push of 500.
		Direction = GameObject.FindWithTag ("Eny").transform.position - bulletClone.transform.position;
		
		
		
		
		bulletClone.rigidbody.AddForce (Direction *bulletSpeed);
		Destroy (bulletClone, 2f);
	}
	
	
	public virtual void ZombieHitPlayer ()
	{
		// Integer Random.Range(0, 2) returns 0 or 1. The else binds to the inner if, so with sound
		// off neither clip plays.
		int Chance = UnityEngine.Random.Range(0,2);
		if (PlayerPrefs.GetString ("Sound Status") == "True")
		if(Chance == 0)
		audio.PlayOneShot (zombieAttack1,2);
		else
		audio.PlayOneShot (zombieAttack2,2);
		
		// Clearing the flag lets the next successful raycast schedule another sound.
		isZombieHit = false;
		
		
	}
	
	public virtual void ReloadAnimStop ()
	{
		// isEnemyHitDown is static, so this call lets every instance of this class resume
		// approaching.
		isEnemyHitDown = false;
	}
	public virtual void Main ()
	{
	}
	
}
