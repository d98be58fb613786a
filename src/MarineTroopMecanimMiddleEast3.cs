/*
 * Drives one enemy soldier toward destPoint whenever the object tagged "Player" is within
 * zombieActivationDistance. Once the soldier is within attackDist it crouches, and 4 s later
 * takeCoverFalse sets the static fail flag, which makes OnGUI draw the gameOver texture. Update
 * never calls Attack, and the flash, queued bullet, raycast and sound chain runs only through
 * Attack. At zero health the soldier sets Death, plays its clip once, freezes and destroys
 * EnemyDestroy after 2.5 s. The static flags fail, isZombieHitPlayer and isEnemyHitDown are shared
 * by every instance.
 */
using System;
using UnityEngine;
[System.Serializable]
public class MarineTroopMecanimMiddleEast3 : MonoBehaviour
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

	public Texture gameOver;
	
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

	[System.NonSerialized] 
	public static bool fail;
	
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;

	float damage = 0.50f;
	
    /// <summary>
    /// Unity may replace these defaults with values saved on the component in the scene.
    /// </summary>
    public MarineTroopMecanimMiddleEast3 ()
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
		// fail is static, so the Start of any instance clears the game-over screen for all of
		// them.
		fail = false;
		
		anim = GetComponent<Animator>();
		
		isZombieHitPlayer = false;
		isEnemyHitDown = false;
		
		enemyHealth = 100;

		// FindWithTag yields null when nothing is tagged "Player", and .transform then throws.
		// Both fields refer to the same object.
		player = GameObject.FindWithTag ("Player").transform;
		playerForDist = GameObject.FindWithTag ("Player").transform;
		
		// tempspeed stores the walking speed so the approach branch can restore it after crouching
		// zeroes localSpeed.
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
		// This block runs every frame once health reaches 0; DeathSound stops the clip from
		// repeating.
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
		// The Death bool keeps the soldier frozen and idle from then on, whatever its health.
		if (anim.GetBool ("Death")) {
			anim.SetBool ("Attack", false);
			anim.SetBool ("Idle", false);
			anim.SetBool ("Move", false);
			anim.SetBool ("Crouch", false);
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			
			
		}
		
		else if (Vector3.Distance (playerForDist.position, zombieForDist.position) <= zombieActivationDistance) {
			// The soldier moves only while it is beyond attackDist and the shared hit-down flag is
			// clear. It turns by a deltaTime*9 fraction toward destPoint, keeps only yaw, and
			// moves localSpeed units per second forward.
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

			// No else branch exists here, and nothing in this class sets takeCover false, so in
			// range the soldier keeps crouching. The per-frame Invoke sets fail about 4 s after
			// the soldier first reaches the spot.
			if (Vector3.Distance (_me.position, destPoint.position) <= attackDist)
				if (takeCover) {
					anim.SetBool ("Crouch", true);
					anim.SetBool ("Attack", false);
					anim.SetBool ("Move", false);
					localSpeed = 0;
					rigidbody.constraints = RigidbodyConstraints.None;
					
					Invoke ("takeCoverFalse", 4f);
				}


		}
		
		
	}
	/// <summary>
	/// Applies the crouch animator state without changing speed or constraints.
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
	
	/// <summary>
	/// Despite its name, this method only raises the shared game-over flag read by OnGUI.
	/// </summary>
	public virtual void takeCoverFalse ()
	{
		fail = true;
		
	}
	
	public virtual void Attack ()
	{
		// The soldier turns toward player. Movement uses the current localSpeed, which is 0 after
		// crouching.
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
			
			bulletQueued = true;
			// bulletQueued, together with delay's CancelInvoke, lets one bullet fire per 0.8 s
			// even when Attack runs every frame.
			Invoke ("delay", 0.8f);
			
			
			Vector3 Direction = player.transform.position - raypos.position;
			RaycastHit hit;
			
			int Chance = UnityEngine.Random.Range (0, 5);
			
			
			// A hit counts only if the first collider on the ray is tagged "Player" or
			// "MainCamera". isZombieHit allows one pending ZombieHitPlayer at a time.
			if (Physics.Raycast (raypos.position, Direction, out hit)) {
				if (hit.collider.tag == "Player" || hit.collider.tag == "MainCamera") {
					
					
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
		
		// Cancelling drops delay calls queued by later Attack frames.
		CancelInvoke ("delay");
		
	}
	
	public virtual void BulletFire ()
	{
		GameObject bulletClone = (GameObject)Instantiate (bullet, bulletPosition.transform.position, bulletPosition.transform.rotation);
		Vector3 Direction;
		
		// The raw offset scales the force, so a target 8 units away with bulletSpeed 50 gives a
		// push of 400. The bullet is removed after 2 s.
		Direction = GameObject.FindWithTag ("Player").transform.position - bulletClone.transform.position;
		
		
		
		
		bulletClone.rigidbody.AddForce (Direction *bulletSpeed);
		Destroy (bulletClone, 2f);
	}
	
	
	public virtual void ZombieHitPlayer ()
	{
		// Chance is 0 or 1. The else pairs with the inner if, so muting sound silences both clips.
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
		// Because the flag is static, clearing it unblocks movement for every instance.
		isEnemyHitDown = false;
	}
	public virtual void OnGUI ()
	{
		// The texture is drawn at a fixed 500×500 pixel rectangle at (200, 200), unaffected by
		// screen size.
		if (fail)
			GUI.DrawTexture (new Rect (200, 200, 500, 500), gameOver);
	}
	public virtual void Main ()
	{
	}
	
}
