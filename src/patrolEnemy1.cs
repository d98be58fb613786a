/*
 * Walks the enemy back and forth between two waypoints and plays a death sequence once enemyHealth
 * reaches zero. The counter field picks the leg: 1 heads for target and 3 heads for target2, and
 * reaching either point switches to the other leg. Each frame a patrol leg moves the transform
 * with MoveTowards, then turns toward the waypoint and pushes the rigidbody forward with
 * MovePosition. The health check runs every frame whatever the leg.
 */
using UnityEngine;

[System.Serializable]
public class patrolEnemy1 : MonoBehaviour {

	public Transform target;
	public Transform target2;
	Animator anim;
	Animation anim1;
	// walk cycles
	int counter=1;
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
	public GameObject spotlight1,spotlight2,spotlight3,spotlight4,spotlight5,spotlight6;

	// Use this for initialization
	public void  Start () {

		anim1 = GetComponent<Animation>();
		// The six spotlights are switched on only if SniperScript.attack is already true when
		// Start runs. A later change of that flag does nothing here.
		if(SniperScript.attack){
				spotlight1.SetActive(true);
				spotlight2.SetActive(true);
				spotlight3.SetActive(true);
				spotlight4.SetActive(true);
				spotlight5.SetActive(true);
				spotlight6.SetActive(true);
		}
			enemyHealth=100;
				anim=GetComponent<Animator>();
	if(!_me)
			_me = transform;

	}

	// Update is called once per frame
	public void  Update () {

	if(counter==1)
	{
		// The step is distance per frame. With speed 2 at 50 frames per second, it is 2 * 0.02 =
		// 0.04 units.
		float step = speed * Time.deltaTime;
		transform.position=Vector3.MoveTowards(transform.position,target.position,step);
	gameObject.animation.Play("Walk_Rifle");
	rigidbody.isKinematic=true;


		// The blend factor is 9 * deltaTime. At 60 frames per second that is 0.15, so each frame
		// covers 15% of the angle that remains. The next line then drops pitch and roll and keeps
		// only the yaw.
		_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(target.position - _me.position), Time.deltaTime*9);
		_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0);
		var forward = _me.TransformDirection(new Vector3(0, 0, localSpeed));

		rigidbody.MovePosition(rigidbody.position+forward*Time.deltaTime);

		// Unity's Vector3 equality is approximate, so this holds once MoveTowards lands on the
		// waypoint. Counter becomes 3 before the next block is checked, so the target2 leg also
		// runs in this same frame.
		if(transform.position==target.transform.position)
		{
			gameObject.animation.Play("Walk_Rifle");
			rigidbody.isKinematic=true;
			counter=3;
		}
	}

	if(counter==3)
	{
		float step = speed * Time.deltaTime;
		transform.position=Vector3.MoveTowards(transform.position,target2.position,step);
	gameObject.animation.Play("Walk_Rifle");
		_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(target2.position - _me.position), Time.deltaTime*9);
		_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0);
		var forward = _me.TransformDirection(new Vector3(0, 0, localSpeed));

		rigidbody.MovePosition(rigidbody.position+forward*Time.deltaTime);
		if(transform.position==target2.transform.position)
		{
			gameObject.animation.Play("Idle_Rifle");
			rigidbody.isKinematic=true;
			counter=1;
		
		}
	}
	if (enemyHealth<=0) {
	
			// DeathSound stays true only until the first dead frame, so the clip plays once. It
			// plays only when the "Sound Status" preference is the string "True".
			if(DeathSound)
			{
				if(PlayerPrefs.GetString("Sound Status")=="True")
					audio.PlayOneShot(Enemy_DieSound,20);
				DeathSound=false;
			}
			print("enemy health == "+enemyHealth);
			// Play and the delayed Destroy are issued again on every frame while health stays at
			// or below zero.
			gameObject.animation.Play("Death");
			Destroy(EnemyDestroy,1.5f);
		}//if (enemyHealth<=0
	// to stop sliding of dead enemies
		if(anim1.IsPlaying("Death"))
			rigidbody.constraints=RigidbodyConstraints.FreezeAll;
	}


	public void OnGUI()
	{

	}
}
