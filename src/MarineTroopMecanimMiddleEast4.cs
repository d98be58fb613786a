/*
 * Runs the same soldier behaviour against the object tagged "Eny": it approaches destPoint while
 * within zombieActivationDistance, then alternates 4-second crouch and attack phases once within
 * attackDist. Attack schedules a flash after 0.09 s and a bullet through delay after 0.8 s, and
 * raycasts to trigger ZombieHitPlayer's sound. On zero health it sets Death, plays one clip,
 * freezes and destroys EnemyDestroy after 2.5 s. The static flags isZombieHitPlayer and
 * isEnemyHitDown are shared across instances, and Start resets them.
 */
using System;
using UnityEngine;
[System.Serializable]
public class MarineTroopMecanimMiddleEast4 : MonoBehaviour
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
    /// Saved component values in the scene may override these defaults.
    /// </summary>
    public MarineTroopMecanimMiddleEast4 ()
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
		
		// Start forces health to 100, ignoring any inspector setting.
		enemyHealth = 100;

		// Both references resolve to the same object; if no object has the "Eny" tag, FindWithTag
		// returns null and .transform throws.
		player = GameObject.FindWithTag ("Eny").transform;
		playerForDist = GameObject.FindWithTag ("Eny").transform;
		
		// tempspeed holds the walking speed to restore after the crouch and attack phases set
		// localSpeed to 0.
		tempspeed = localSpeed;
		if (! _me)
			_me = transform;
	}
	
	public virtual void Spark ()
	{
		GameObject flame2 = Instantiate (flame, flamePos.transform.position, flamePos.transform.rotation) as GameObject;
		Destroy (flame2, 0.09f);
	}
	
	public virtual void Update ()
	{
		// This block runs every frame after death; DeathSound limits the clip to the first frame.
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
		// Checking the Death bool keeps the soldier frozen from the moment it is set.
		if (anim.GetBool ("Death")) {
			anim.SetBool ("Attack", false);
			anim.SetBool ("Idle", false);
			anim.SetBool ("Move", false);
			anim.SetBool ("Crouch", false);
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			
			
		}
		
		else if (Vector3.Distance (playerForDist.position, zombieForDist.position) <= zombieActivationDistance) {
			// Movement needs distance above attackDist and a clear hit-down flag. The soldier
			// rotates part-way toward destPoint each frame, flattens to yaw, and moves forward at
			// localSpeed; for example, 4 units per second at 30 fps is about 0.13 per frame.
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

			// takeCover selects crouch or attack. Invoke runs each frame in either phase, so the
			// flag flips 4 s after that phase began.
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
	/// Sets the crouch pose alone, without stopping movement or changing constraints.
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
		// Here the soldier aims at player; Update has already set localSpeed to 0, so only the
		// turn takes effect.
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
			Invoke("Spark",0.09f);
			
			// bulletQueued, with delay's CancelInvoke, limits firing to one bullet per 0.8 s
			// although Attack runs every frame.
			bulletQueued = true;
			Invoke ("delay", 0.8f);
			
			
			Vector3 Direction = player.transform.position - raypos.position;
			RaycastHit hit;
			
			int Chance = UnityEngine.Random.Range (0, 5);
			
			
			// Only a first hit on an "Eny" or "MainCamera" collider counts. isZombieHit prevents
			// stacking ZombieHitPlayer calls.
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
		
		// This removes the delay calls queued by later Attack frames.
		CancelInvoke ("delay");
		
	}
	
	public virtual void BulletFire ()
	{
		GameObject bulletClone = (GameObject)Instantiate (bullet, bulletPosition.transform.position, bulletPosition.transform.rotation);
		Vector3 Direction;
		
		// The offset is not normalised, so force scales with range: 5 units away with bulletSpeed
		// 50 gives 250.
		Direction = GameObject.FindWithTag ("Eny").transform.position - bulletClone.transform.position;
		
		
		
		
		bulletClone.rigidbody.AddForce (Direction *bulletSpeed);
		Destroy (bulletClone, 2f);
	}
	
	
	public virtual void ZombieHitPlayer ()
	{
		// Integer Range(0, 2) gives 0 or 1. The else belongs to the inner if, so no clip plays
		// when sound is off.
		int Chance = UnityEngine.Random.Range(0,2);
		if (PlayerPrefs.GetString ("Sound Status") == "True")
		if(Chance == 0)
		audio.PlayOneShot (zombieAttack1,2);
		else
		audio.PlayOneShot (zombieAttack2,2);
		
		isZombieHit = false;
		
		
	}
	
	public virtual void ReloadAnimStop ()
	{
		// Clearing this static flag lets every instance move again.
		isEnemyHitDown = false;
	}
	public virtual void Main ()
	{
	}
	
}
