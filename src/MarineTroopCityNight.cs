/*
 * Drives one enemy from Update. Each frame it first handles death. Otherwise, when the Player is
 * within zombieActivationDistance of zombieForDist, the enemy either walks toward destPoint or,
 * once within attackDist, alternates between crouching and shooting at the player. Timed Invoke
 * calls carry state across frames: takeCoverFalse and takeCoverTrue swap the cover flag after 4 s,
 * Spark and delay give the muzzle flash and the bullet, and ZombieHitPlayer plays a hit sound. The
 * two static flags are shared by every instance of the class.
 */
using System;
using UnityEngine;

[Serializable]
public class MarineTroopCityNight : MonoBehaviour
{
	private LineRenderer lineRenderer;

	private float counter;

	private float dist;

	public float lineDrawSpeed = 6f;

	private Animator anim;

	public int enemyHealth;

	public AudioClip Enemy_DieSound;

	private bool DeathSound = true;

	public GameObject bullet;

	public GameObject bulletPosition;

	public GameObject flame;

	public GameObject EnemyDestroy;

	public int bulletSpeed;

	public int zombieActivationDistance = 30;

	public float bulletLifeTime;

	public float attackDist = 5f;

	private float tempspeed;

	public float localSpeed = 4f;

	public Transform player;

	public Transform model;

	private Transform _me;

	public Transform zombieForDist;

	public Transform playerForDist;

	public Transform destPoint;

	public Transform flamePos;

	public Transform raypos;

	private bool isZombieHit;

	private bool isZombieRun;

	[NonSerialized]
	public static bool isZombieHitPlayer;

	/// <summary>
	/// Shared by all instances and cleared in each Start. While it is true, no troop of this class
	/// takes the movement branch; ReloadAnimStop clears it again.
	/// </summary>
	[NonSerialized]
	public static bool isEnemyHitDown;

	public AudioClip zombieAttack1;

	public AudioClip zombieAttack2;

	private float damage = 0.5f;

	/// <summary>
	/// Starts true, so the first arrival within attackDist crouches. The 4 s Invoke calls in Update
	/// then flip it back and forth.
	/// </summary>
	private bool takeCover = true;

	private bool bulletQueued;

	public void Start()
	{
		this.anim = base.GetComponent<Animator>();
		MarineTroopCityNight.isZombieHitPlayer = false;
		MarineTroopCityNight.isEnemyHitDown = false;
		this.enemyHealth = 100;
		// Both player fields are overwritten with the Player-tagged transform. Start throws if no
		// object carries that tag.
		this.player = GameObject.FindWithTag("Player").transform;
		this.playerForDist = GameObject.FindWithTag("Player").transform;
		this.tempspeed = this.localSpeed;
		if (!_me)
		{
			_me = transform;
		}
		this.anim.SetBool("Jump", true);
		this.anim.SetBool("Death", false);
		this.anim.SetBool("Attack", false);
		this.anim.SetBool("Idle", false);
		this.anim.SetBool("Move", false);
		this.anim.SetBool("Crouch", false);
	}

	public void Spark()
	{
		GameObject flash = (GameObject)UnityEngine.Object.Instantiate(this.flame, this.flamePos.transform.position, this.flamePos.transform.rotation);
		UnityEngine.Object.Destroy(flash, 0.09f);
	}

	public void Update()
	{
		if (this.enemyHealth <= 0)
		{
			// Update runs this block on every frame while health is at or below zero, so
			// DeathSound keeps the clip to a single play. DeathSound is cleared even when sound is
			// off, so the clip is not played later.
			if (this.DeathSound)
			{
				if (PlayerPrefs.GetString("Sound Status") == "True")
				{
					base.audio.PlayOneShot(this.Enemy_DieSound, 20f);
				}
				this.DeathSound = false;
			}
			this.anim.SetBool("Death", true);
			this.anim.SetBool("Attack", false);
			this.anim.SetBool("Idle", false);
			this.anim.SetBool("Move", false);
			this.anim.SetBool("Crouch", false);
			UnityEngine.Object.Destroy(this.EnemyDestroy, 2.5f);
		}
		// Nothing in this class clears Death once it is set. A dead troop therefore stays frozen
		// and skips movement and attack on every later frame.
		if (this.anim.GetBool("Death"))
		{
			this.anim.SetBool("Attack", false);
			this.anim.SetBool("Idle", false);
			this.anim.SetBool("Move", false);
			this.anim.SetBool("Crouch", false);
			base.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		}
		else if (UnityEngine.Vector3.Distance(this.playerForDist.position, this.zombieForDist.position) <= this.zombieActivationDistance)
		{
			if (UnityEngine.Vector3.Distance(_me.position, this.destPoint.position) > this.attackDist && !MarineTroopCityNight.isEnemyHitDown && !this.anim.GetBool("Death"))
			{
				this.anim.SetBool("Attack", false);
				this.anim.SetBool("Idle", false);
				this.anim.SetBool("Move", false);
				this.anim.SetBool("Crouch", false);
				this.localSpeed = this.tempspeed;
				base.rigidbody.constraints = RigidbodyConstraints.None;
				MarineTroopCityNight.isZombieHitPlayer = false;
				// Turns a fraction of the way toward destPoint each frame: deltaTime × 9, about
				// 0.15 at 60 fps. It then keeps only the yaw so the body stays upright. At
				// localSpeed 4 and deltaTime 0.02 the next two lines move the rigidbody 0.08 units
				// forward.
				_me.rotation = UnityEngine.Quaternion.Slerp(_me.rotation, UnityEngine.Quaternion.LookRotation(this.destPoint.position - _me.position), Time.deltaTime * 9f);
				_me.eulerAngles = new Vector3(0f, _me.eulerAngles.y, 0f);
				UnityEngine.Vector3 vector = _me.TransformDirection(0f, 0f, this.localSpeed);
				base.rigidbody.MovePosition(base.rigidbody.position + vector * Time.deltaTime);
				this.anim.SetBool("Move", true);
				if (!this.isZombieRun)
				{
					this.isZombieRun = true;
				}
			}
			// Cover phase: while takeCover is true the troop crouches in place. Each frame here
			// queues another takeCoverFalse, so the flag drops 4 s after the first queued call.
			if (UnityEngine.Vector3.Distance(_me.position, this.destPoint.position) <= this.attackDist)
			{
				if (this.takeCover)
				{
					this.anim.SetBool("Crouch", true);
					this.anim.SetBool("Attack", false);
					this.anim.SetBool("Move", false);
					this.localSpeed = 0f;
					base.rigidbody.constraints = RigidbodyConstraints.None;
					this.Invoke("takeCoverFalse", 4f);
				}
				else
				{
					// localSpeed is 0, so the MovePosition inside Attack adds no distance. Attack
					// then only turns the troop toward the player and shoots, with the rigidbody
					// frozen afterwards.
					this.localSpeed = 0f;
					this.Attack();
					base.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
					this.Invoke("takeCoverTrue", 4f);
				}
			}
		}
	}

	public void takeCoverAnimation()
	{
		this.anim.SetBool("Crouch", true);
		this.anim.SetBool("Attack", false);
		this.anim.SetBool("Move", false);
	}

	public void takeCoverTrue()
	{
		this.takeCover = true;
	}

	public void takeCoverFalse()
	{
		this.takeCover = false;
	}

	public void Attack()
	{
		_me.rotation = UnityEngine.Quaternion.Slerp(_me.rotation, UnityEngine.Quaternion.LookRotation(this.player.position - _me.position), Time.deltaTime * 9f);
		_me.eulerAngles = new Vector3(0f, _me.eulerAngles.y, 0f);
		UnityEngine.Vector3 vector = _me.TransformDirection(0f, 0f, this.localSpeed);
		base.rigidbody.MovePosition(base.rigidbody.position + vector * Time.deltaTime);
		this.isZombieRun = false;
		this.anim.SetBool("Attack", true);
		this.anim.SetBool("Crouch", false);
		this.anim.SetBool("Move", false);
		if (this.anim.GetBool("Attack"))
		{
			// This runs on every frame of the attack phase, so a Spark is queued on each of those
			// frames. The queued delay calls collapse: the first to land fires one bullet and
			// cancels the rest, which gives about one bullet per 0.8 s.
			this.Invoke("Spark", 0.09f);
			this.bulletQueued = true;
			this.Invoke("delay", 0.8f);
			UnityEngine.Vector3 vector2 = this.player.transform.position - this.raypos.position;
			RaycastHit hit = default(RaycastHit);
			int num = UnityEngine.Random.Range(0, 5);
			// The ray from raypos counts as a hit when the first collider it meets is tagged
			// Player or MainCamera. isZombieHit keeps only one ZombieHitPlayer pending until that
			// call runs 0.5 s later.
			if (Physics.Raycast(this.raypos.position, vector2, out hit) && (hit.collider.tag == "Player" || hit.collider.tag == "MainCamera") && !this.isZombieHit)
			{
				this.isZombieHit = true;
				this.Invoke("ZombieHitPlayer", 0.5f);
			}
		}
	}

	public void delay()
	{
		if (this.bulletQueued)
		{
			this.BulletFire();
			this.bulletQueued = false;
		}
		this.CancelInvoke("delay");
	}

	public void BulletFire()
	{
		// The force is the raw offset to the Player-tagged object times bulletSpeed, not a unit
		// direction, so farther targets get harder pushes. For example, a target 10 units away at
		// bulletSpeed 50 gives a force of 500. The bullet is destroyed 2 s after it spawns.
		GameObject bullets = (GameObject)UnityEngine.Object.Instantiate(this.bullet, this.bulletPosition.transform.position, this.bulletPosition.transform.rotation);
		UnityEngine.Vector3 vector = GameObject.FindWithTag("Player").transform.position - bullets.transform.position;
		bullets.rigidbody.AddForce(vector * this.bulletSpeed);
		UnityEngine.Object.Destroy(bullets, 2f);
	}

	public void ZombieHitPlayer()
	{
		// The integer Random.Range excludes its upper bound, so num is 0 or 1 and each clip has an
		// even chance.
		int num = UnityEngine.Random.Range(0, 2);
		// This check guards the whole if/else below. No clip plays while sound is off, but
		// isZombieHit is reset either way.
		if (PlayerPrefs.GetString("Sound Status") == "True")
		if (num == 0)
		{
			base.audio.PlayOneShot(this.zombieAttack1, 2f);
		}
		else
		{
			base.audio.PlayOneShot(this.zombieAttack2, 2f);
		}
		this.isZombieHit = false;
	}

	public void ReloadAnimStop()
	{
		MarineTroopCityNight.isEnemyHitDown = false;
	}
}
