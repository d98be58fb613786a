/*
 * Drives an Animator-based troop that, unlike the others, targets the object tagged Eny rather
 * than Player. Update handles death first. Then, within zombieActivationDistance of that target,
 * the troop walks to destPoint, and inside attackDist it swaps between crouching and Attack on 4 s
 * Invoke timers. Attack queues the muzzle flash, a delayed bullet and a hit sound.
 * isZombieHitPlayer and isEnemyHitDown are static, so one value is shared by every instance of
 * this class.
 */
using System;
using UnityEngine;

[Serializable]
public class MarineTroopMecanimMiddleEast1 : MonoBehaviour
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
	/// Static flag shared by all instances. When true it blocks movement for every troop of this
	/// class; ReloadAnimStop resets it.
	/// </summary>
	[NonSerialized]
	public static bool isEnemyHitDown;

	public AudioClip zombieAttack1;

	public AudioClip zombieAttack2;

	private float damage = 0.5f;

	/// <summary>
	/// Starts true, so a troop reaching attackDist first crouches. The Invoke calls in Update
	/// toggle it every 4 s.
	/// </summary>
	private bool takeCover = true;

	private bool bulletQueued;

	public void Start()
	{
		this.anim = base.GetComponent<Animator>();
		MarineTroopMecanimMiddleEast1.isZombieHitPlayer = false;
		MarineTroopMecanimMiddleEast1.isEnemyHitDown = false;
		this.enemyHealth = 100;
		// Both target fields become the Eny-tagged transform, so inspector values are replaced and
		// Start throws if nothing has that tag.
		this.player = GameObject.FindWithTag("Eny").transform;
		this.playerForDist = GameObject.FindWithTag("Eny").transform;
		this.tempspeed = this.localSpeed;
		if (!_me)
		{
			_me = transform;
		}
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
			// Limits the death clip to one play across the many frames this block runs. The flag
			// is cleared even when sound is off.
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
			// Re-issued on each dead frame; every call schedules removal of EnemyDestroy 2.5 s
			// ahead.
			UnityEngine.Object.Destroy(this.EnemyDestroy, 2.5f);
		}
		// Death is never cleared in this class, so once set the troop stays frozen and skips all
		// movement and attack.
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
			// Movement needs more than attackDist to destPoint and the shared isEnemyHitDown
			// clear. tempspeed restores the speed that the cover and attack phases zeroed.
			if (UnityEngine.Vector3.Distance(_me.position, this.destPoint.position) > this.attackDist && !MarineTroopMecanimMiddleEast1.isEnemyHitDown && !this.anim.GetBool("Death"))
			{
				this.anim.SetBool("Attack", false);
				this.anim.SetBool("Idle", false);
				this.anim.SetBool("Move", false);
				this.anim.SetBool("Crouch", false);
				this.localSpeed = this.tempspeed;
				base.rigidbody.constraints = RigidbodyConstraints.None;
				MarineTroopMecanimMiddleEast1.isZombieHitPlayer = false;
				// Turns deltaTime × 9 of the way toward destPoint, about 0.15 per frame at 60 fps,
				// then keeps only the yaw.
				_me.rotation = UnityEngine.Quaternion.Slerp(_me.rotation, UnityEngine.Quaternion.LookRotation(this.destPoint.position - _me.position), Time.deltaTime * 9f);
				_me.eulerAngles = new Vector3(0f, _me.eulerAngles.y, 0f);
				// Forward velocity in world space. For example, localSpeed 4 × deltaTime 0.02
				// moves the rigidbody 0.08 units.
				UnityEngine.Vector3 vector = _me.TransformDirection(0f, 0f, this.localSpeed);
				base.rigidbody.MovePosition(base.rigidbody.position + vector * Time.deltaTime);
				this.anim.SetBool("Move", true);
				if (!this.isZombieRun)
				{
					this.isZombieRun = true;
				}
			}
			if (UnityEngine.Vector3.Distance(_me.position, this.destPoint.position) <= this.attackDist)
			{
				// The crouch bools are set on every frame within attackDist, before the branch. In
				// the attack frames, Attack then clears Crouch and sets Attack, and the Animator
				// reads those final values.
				this.anim.SetBool("Crouch", true);
				this.anim.SetBool("Attack", false);
				this.anim.SetBool("Move", false);
				this.localSpeed = 0f;
				base.rigidbody.constraints = RigidbodyConstraints.None;
				UnityEngine.Debug.Log("B");
				if (this.takeCover)
				{
					this.anim.SetBool("Crouch", true);
					this.anim.SetBool("Attack", false);
					this.anim.SetBool("Move", false);
					this.localSpeed = 0f;
					base.rigidbody.constraints = RigidbodyConstraints.None;
					// Queued on each cover frame, so takeCover drops 4 s after the first.
					this.Invoke("takeCoverFalse", 4f);
				}
				else
				{
					this.localSpeed = 0f;
					// localSpeed is 0 here, so Attack only turns toward the target and shoots.
					// Each frame queues takeCoverTrue, which ends this phase 4 s after the first.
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
		// Uses the same slerp and yaw-only flattening as the movement branch, but aims at the Eny
		// target.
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
			// Attack runs every frame of its phase, so a Spark is queued each frame, and
			// bulletQueued makes the next delay call fire exactly one bullet.
			this.Invoke("Spark", 0.09f);
			this.bulletQueued = true;
			this.Invoke("delay", 0.8f);
			UnityEngine.Vector3 vector2 = this.player.transform.position - this.raypos.position;
			RaycastHit hit = default(RaycastHit);
			int num = UnityEngine.Random.Range(0, 5);
			// A hit needs the first collider on the ray from raypos to be tagged Eny or
			// MainCamera. isZombieHit blocks further ZombieHitPlayer calls until the pending one
			// runs 0.5 s later.
			if (Physics.Raycast(this.raypos.position, vector2, out hit) && (hit.collider.tag == "Eny" || hit.collider.tag == "MainCamera") && !this.isZombieHit)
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
		// Fires once and cancels every other queued delay, so the per-frame Invoke in Attack fires
		// about once per 0.8 s.
		this.CancelInvoke("delay");
	}

	public void BulletFire()
	{
		GameObject bullets = (GameObject)UnityEngine.Object.Instantiate(this.bullet, this.bulletPosition.transform.position, this.bulletPosition.transform.rotation);
		// The force is the raw offset to the Eny target times bulletSpeed, so it grows with
		// distance: 10 units at bulletSpeed 50 gives 500. The bullet is destroyed 2 s after it
		// spawns.
		UnityEngine.Vector3 vector = GameObject.FindWithTag("Eny").transform.position - bullets.transform.position;
		bullets.rigidbody.AddForce(vector * this.bulletSpeed);
		UnityEngine.Object.Destroy(bullets, 2f);
	}

	public void ZombieHitPlayer()
	{
		int num = UnityEngine.Random.Range(0, 2);
		// This check wraps the whole if/else, so nothing plays while sound is off. num is 0 or 1,
		// giving each clip an even chance, and isZombieHit resets regardless.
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
		MarineTroopMecanimMiddleEast1.isEnemyHitDown = false;
	}
}
