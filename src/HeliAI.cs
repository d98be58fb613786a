/*
 * Flies a helicopter toward a point verticalDistance below target and shows the rope once it is
 * there. Start hides the rope and sets heliArrival. At 10 s it clears heliArrival and sets
 * HeliAIReturn.heliDepart, and at 11 s it sets heliEnemiesJumpOut.
 */
using UnityEngine;

[System.Serializable]
public class HeliAI : MonoBehaviour {
	public float verticalDistance                         ;
    	public float maxMovementSpeed                         ;
     	public Transform target                               ;
	 public  GameObject helitarget                        ;
	 public  GameObject rope                              ;
	[System.NonSerialized]
public static bool heliArrival  ;
	[System.NonSerialized]
public static bool heliEnemiesJumpOut  ;
	
	// Use this for initialization
	public virtual void Start () {
		rope.SetActive(false);
		heliArrival = true;
		Invoke("EnemiesJumpOut",11.0f );
		Invoke("heliReadyToFly",10.0f);
		Invoke ("ShouldInstantiateHeliEnemy",5.0f  );
	}
	
	// Update is called once per frame
	public virtual void Update () {
		  Vector3 distFromTarget = target.position - transform.position;
       		 distFromTarget.y -= verticalDistance;

       		 	// Vector3.Min works per component. For a gap of 10 on x, with deltaTime 0.02 and
       		 	// maxMovementSpeed 5, the steps are 0.2 and 0.1, so it moves 0.1. For -10, Min
       		 	// picks -0.2.
       		 	transform.position += Vector3.Min(distFromTarget * Time.deltaTime,
                		                          distFromTarget.normalized * maxMovementSpeed * Time.deltaTime);
    print(Vector3.Distance(target.position,gameObject.transform.position));
// The proportional step closes a fraction of the gap each frame, so the rope appears once the
// helicopter is within 0.007 units.
if(Vector3.Distance(target.position - new Vector3(0, verticalDistance, 0),gameObject.transform.position)<0.007f)
		 	rope.SetActive(true);
}
	
	
	 public virtual void heliReadyToFly() {
		heliArrival = false;
		HeliAIReturn.heliDepart = true;
	}
	
	 public virtual void EnemiesJumpOut() { 
		heliEnemiesJumpOut = true;
	}
	
	 public virtual void ShouldInstantiateHeliEnemy()
	{
	}
	
}
