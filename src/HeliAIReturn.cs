/*
 * Moves toward a point verticalDistance above target with the same per-axis capped step as HeliAI.
 * Start clears heliDepart.
 */
using UnityEngine;

[System.Serializable]
public class HeliAIReturn : MonoBehaviour {
	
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

        // This is cleared on every frame while enabled, so jump-out stays off for the whole
        // departure.
        HeliAI.heliEnemiesJumpOut = false;
	}
}
