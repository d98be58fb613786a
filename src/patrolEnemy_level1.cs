/*
 * Walks the enemy back and forth between target and target2 and plays the Walk clip. A waypoint
 * counts as reached within one unit rather than on an exact match. Each leg moves the transform
 * with MoveTowards, turns toward the waypoint and pushes the rigidbody forward with MovePosition.
 * The counter value and the once_left and once_right flags must agree for a leg to run, and Start
 * sets them so the first leg heads for target. There is no health or death handling.
 */
using UnityEngine;

[System.Serializable]
public class patrolEnemy_level1 : MonoBehaviour {

	public Transform target;
	public Transform target2;
	Animator anim;
	Animation anim1;
	// walk cycles
	int counter=1;
	/// <summary>
	/// Exactly one of these two is true at a time. Each leg clears its own flag and sets the other
	/// on arrival, together with counter.
	/// </summary>
	bool once_left=false;
	bool once_right=false;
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
		once_left=true;
		once_right=false;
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
		
		if(counter==1 && once_left==true)
		{
			// A step is speed * deltaTime. At speed 3 and 50 frames per second that is 0.06 units,
			// on top of the localSpeed push from MovePosition.
			float step = speed * Time.deltaTime;
			transform.position=Vector3.MoveTowards(transform.position,target.position,step);
			gameObject.animation.Play("Walk");
			_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(target.position - _me.position), Time.deltaTime*9);
			_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0);
			var forward = _me.TransformDirection(new Vector3(0, 0, localSpeed));
			
			rigidbody.MovePosition(rigidbody.position+forward*Time.deltaTime);
			
			// The switch happens within 1 unit of the waypoint. A 0.06-unit step over a 4 unit per
			// second push still lands inside that radius, where an exact position match could be
			// missed.
			if(Vector3.Distance(this.gameObject.transform.position,(target.position))<1 && once_left==true)
			{
				once_left=false;
				once_right=true;
				rigidbody.isKinematic=true;
				counter=3;
			}
		}
		
		// Counter changes to 3 before this check, so on the arrival frame the enemy already starts
		// its leg toward target2.
		if(counter==3 && once_right==true)
		{
			float step = speed * Time.deltaTime;
			transform.position=Vector3.MoveTowards(transform.position,target2.position,step);
			gameObject.animation.Play("Walk");
			_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(target2.position - _me.position), Time.deltaTime*9);
			_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0);
			var forward = _me.TransformDirection(new Vector3(0, 0, localSpeed));
			
			rigidbody.MovePosition(rigidbody.position+forward*Time.deltaTime);
			if(Vector3.Distance(this.gameObject.transform.position,(target2.position))<1 && once_right==true)
			{
				once_right=false;
				once_left=true;
				rigidbody.isKinematic=true;
				counter=1;
				
			}
		}

	}
}
