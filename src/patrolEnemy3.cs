/*
 * Walks the enemy from target to target2 with MoveTowards and sets Animator bools for idle and
 * walk. On reaching target2 it reveals fps and spot and destroys helit and itself. Start hides
 * parshoot, fps and spot. Reaching target then shows parshoot again, and the static counter moves
 * to leg 3. Death comes either from the sniper check on ActionCamBullet.dead and
 * enemylength.enemycount or from enemyHealth reaching zero. Both paths add to kills.count and
 * spawn deadprefb, and the count field lets the spawn happen once.
 */
using UnityEngine;

[System.Serializable]
public class patrolEnemy3 : MonoBehaviour {

	public Transform target;
	public Transform target2;
	Animator anim;
	
	/// <summary>
	/// The counter is static and shared by every patrolEnemy3, and each Start resets it to 1.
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
	public GameObject deadprefb,fps,spot,parshoot;
	public int count;
	public GameObject helit;
	// Use this for initialization
	public void  Start () {
		parshoot.SetActive(false);
		fps.SetActive(false);
		spot.SetActive(false);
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
			
			// Unity's Vector3 equality is approximate, so this holds once MoveTowards lands on
			// target. The target2 block then runs in this same frame because counter is already 3.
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
				// Enabling fps and spot must happen before Destroy(gameObject). The Destroy takes
				// effect at the end of the frame, so the rest of this Update still runs.
				fps.SetActive(true);
				spot.SetActive(true);
				Destroy(helit);
				Destroy(gameObject);
			}
		}
		

		
		// The sniper kill needs ActionCamBullet.dead and exactly one enemy left in enemylength.
		// Setting count to 1 stops this block and the health path's prefab spawn from repeating.
		if (ActionCamBullet.dead && enemylength.enemycount == 1 && count == 0) {
			
			kills.count++;
			PlayerPrefs.SetInt ("kills", 1);
			Instantiate (deadprefb, transform.position, transform.rotation);
			Destroy (EnemyDestroy);
			count = 1;	
		}
		
		if (enemyHealth<=0) {
			// DeathSound restricts the kill count and the sound to the first dead frame. The 0.3 s
			// Destroy is issued again each frame until the object is removed.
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
