/*
 * Moves toward a point verticalDistance above target with the same capped step as HeliAI2. Start
 * clears heliDepart.
 */
using UnityEngine;

[System.Serializable]
public class HeliAIReturn2 : MonoBehaviour {
	
	public float verticalDistance         ;
    public float maxMovementSpeed         ;
     public Transform target              ;
     [System.NonSerialized]
public static bool heliDepart  ;
    public GameObject heliChild;
	// Use this for initialization
	public virtual void Start () {
		heliDepart = false;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		 Vector3 distFromTarget = target.position - transform.position;
       		 distFromTarget.y += verticalDistance;

       		 	transform.position += Vector3.Min(distFromTarget * Time.deltaTime, distFromTarget.normalized * maxMovementSpeed * Time.deltaTime);

        // Both flags are cleared every frame while enabled, which stops HeliAI2's jump-out signal
        // and heli enemy spawning for the departure.
        HeliAI2.heliEnemiesJumpOut = false;
        HeliScriptInvoke.shouldInstantiateHeliEnemy = false;
	}
}
