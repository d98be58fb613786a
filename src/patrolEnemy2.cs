/*
 * Moves the enemy between two waypoints with MoveTowards and sets Animator bools for the idle and
 * walk states, then removes it when it dies. The static counter picks the leg: 1 heads for target
 * and 3 heads for target2. After reaching target2 the enemy stays on leg 3 and sets the static
 * fail flag. Death comes either from the sniper check or from enemyHealth reaching zero. Both
 * paths add to kills.count and spawn deadprefb, and the count field lets the prefab spawn only
 * once.
 */
using UnityEngine;

[System.Serializable]
public class patrolEnemy2 : MonoBehaviour {

	public Transform target;
	public Transform target2;
	Animator anim;

	/// <summary>
	/// This counter is static, so every patrolEnemy2 in the scene reads and changes the same leg
	/// value.
	/// </summary>
	public static int counter;
	public Texture gameOver;
	 Transform _me ;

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
	public GameObject deadprefb,parshoot;
	public int count;

	// Use this for initialization
	public void  Start () {

		// Both fields are static, so each instance's Start resets the values that all instances
		// share.
		fail = false;
		counter = 1;

		enemyHealth=100;
		anim=GetComponent<Animator>();
		if(!_me)
			_me = transform;

	}

	// Update is called once per frame
	public void  Update () {

		if(counter==1)
		{
			float step = speed * Time.deltaTime;
			transform.position=Vector3.MoveTowards(transform.position,target.position,step);

			anim.SetBool("Crouch",false);
			anim.SetBool("Attack",false);
			anim.SetBool("Idle",true);
			anim.SetBool("Move",false);
			anim.SetBool("Walk",false);

			rigidbody.isKinematic=true;

			// On arriving at target, parshoot is enabled and the walk state is set. Counter 3 then
			// lets the next block run in this same frame.
			if(transform.position==target.transform.position)
			{
				parshoot.SetActive(true);
				anim.SetBool("Move",false);
				anim.SetBool("Crouch",false);
				anim.SetBool("Attack",false);
				anim.SetBool("Idle",false);
				anim.SetBool("Walk",true);
				rigidbody.isKinematic=true;
				counter=3;
			}
		}

		if(counter==3)
		{
			float step = speed * Time.deltaTime;
			transform.position=Vector3.MoveTowards(transform.position,target2.position,step);


				anim.SetBool("Crouch",false);
				anim.SetBool("Attack",false);
				anim.SetBool("Idle",false);
				anim.SetBool("Move",false);
				anim.SetBool("Walk",true);
			if(transform.position==target2.transform.position)
			{
					anim.SetBool("Move",false);
					anim.SetBool("Crouch",false);
					anim.SetBool("Attack",false);
					anim.SetBool("Idle",true);
					anim.SetBool("Walk",false);

					rigidbody.isKinematic=true;

				// Counter stays 3 after arrival, so this block and fail=true repeat on every later
				// frame.
				fail=true;
			}
		}


		// This is the sniper kill: ActionCamBullet.dead with exactly one enemy left in
		// enemylength. Setting count to 1 keeps this block and the prefab spawn in the health path
		// from running again.
		if (ActionCamBullet.dead && enemylength.enemycount == 1 && count == 0) {
				
				kills.count++;
				// Stores the flag 1, not the running total in kills.count.
				PlayerPrefs.SetInt ("kills", 1);
				Instantiate (deadprefb, transform.position, transform.rotation);
				Destroy (EnemyDestroy);
				count = 1;	
		}

		// DeathSound limits the kill count and the sound to the first dead frame. The 0.3 s
		// Destroy is issued again on each frame until the object is gone.
		if (enemyHealth<=0) {
			if(DeathSound)
			{
				kills.count++;
				PlayerPrefs.SetInt ("kills", 1);
				if(PlayerPrefs.GetString("Sound Status")=="True")
					audio.PlayOneShot(Enemy_DieSound,20);
				DeathSound=false;
			}
			if(count==0)
			{
				Instantiate (deadprefb, transform.position, transform.rotation);
				Destroy (EnemyDestroy,1.5f);
				count=1;
			}
			Destroy (EnemyDestroy,0.3f);
		}

		if(anim.GetBool("Death"))
			rigidbody.constraints=RigidbodyConstraints.FreezeAll;



	}
	public void OnGUI()
	{

	}
}
