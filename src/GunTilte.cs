/*
 * Sways and tilts this object from the device accelerometer around its starting local position.
 * Each frame, x and y acceleration scaled by amount and clamped to ±maxAmount offset the rest
 * position. Scaled by tiltAngle, they also give pitch and roll, and both are eased in by Lerp and
 * Slerp.
 */
using UnityEngine;

[System.Serializable]
public class GunTilte : MonoBehaviour {

	 public float amount           =  0.02f;
     public float maxAmount        =  0.03f;
     public float Smooth           =  3;
	 public int SmoothRotation     =  2;
     public int tiltAngle          =  25;
    
    private Vector3 def                                          ;
 
	// Use this for initialization
	public virtual void Start () {
		def=transform.localPosition;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	
         // Example: acceleration.x of 1 times 0.02 gives 0.02, under the 0.03 clamp, while 2 gives
         // 0.04, which is clamped to 0.03.
         float moveX = (Input.acceleration.x*amount);
         float moveY = (Input.acceleration.y*amount);
         if (moveX > maxAmount) moveX = maxAmount;
         if (moveX < -maxAmount) moveX = -maxAmount;
         if (moveY > maxAmount) moveY = maxAmount;
         if (moveY < -maxAmount) moveY = -maxAmount;
         Vector3 pos = new Vector3 (def.x + moveX, def.y+moveY, def.z);
         transform.localPosition = Vector3.Lerp(transform.localPosition, pos , Time.deltaTime * Smooth);
         // Rotation is not clamped. An x acceleration of 0.5 with tiltAngle 25 gives 12.5 degrees
         // of roll about z.
         float moveXV = (Input.acceleration.x*tiltAngle);
         float moveYV = (Input.acceleration.y*tiltAngle);
         Quaternion rot = Quaternion.Euler(moveYV,0,moveXV);
         transform.localRotation = Quaternion.Slerp(transform.localRotation,rot,Time.deltaTime * SmoothRotation);
}
}
