/*
 * Moves a helicopter toward a point verticalDistance below target with the same capped step as
 * HeliAI, without a rope. Start sets heliArrival, then clears it at 10 s. At 11 s it sets
 * heliEnemiesJumpOut, which HeliAIReturn2 clears every frame while enabled.
 */
using UnityEngine;

[System.Serializable]
public class HeliAI2 : MonoBehaviour {
	public float verticalDistance          ;
    	public float maxMovementSpeed          ;
     	public Transform target                ;
public  GameObject helitarget   ;
	 public  GameObject rope        ;
	 
       public  GameObject SecondPoint;
[System.NonSerialized]
public static bool heliArrival  ;
[System.NonSerialized]
public static bool heliEnemiesJumpOut  ;
	
	// Use this for initialization
	public virtual void Start () {
		heliArrival = true;
		Invoke("EnemiesJumpOut",11.0f );
		Invoke("heliReadyToFly",10.0f);
		Invoke ("ShouldInstantiateHeliEnemy",5.0f  );
	}
	
	// Update is called once per frame
	public virtual void Update () {
		 // Example: 20 units away with maxMovementSpeed 10 at 0.02 s per frame, the proportional
		 // step is 0.4 and the capped step 0.2, so it moves 0.2 along a positive axis.
		 Vector3 distFromTarget = target.position - transform.position;
       		 distFromTarget.y -= verticalDistance;

       		 	transform.position += Vector3.Min(distFromTarget * Time.deltaTime,
                		                          distFromTarget.normalized * maxMovementSpeed * Time.deltaTime);
}
	
	
	 public virtual void heliReadyToFly() {
		heliArrival = false;
		
	}
	
	 public virtual void HeliSecondPoint() {
	}
	 public virtual void EnemiesJumpOut() { 
		heliEnemiesJumpOut = true;
	}
	
	 public virtual void ShouldInstantiateHeliEnemy()
	{
	}
	
}
