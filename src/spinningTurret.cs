/*
 * Spins the object about its local Y axis, easing speed toward maxSpeed while on is set and toward
 * 0 otherwise. The speed fields are static, so every turret shares them, and Start resets maxSpeed
 * to 0.
 */
using UnityEngine;

public class spinningTurret : MonoBehaviour  
{
	public static bool on;
	public static float maxSpeed;
	public float acceleration = .8f;
	public static float speed;
	void Start ()
	{
		maxSpeed = 0;
		on = true;
	}

	void Update ()
	{ 
		if(on==true)
		speed = Mathf.Lerp(speed, maxSpeed, Time.deltaTime * acceleration);
		else
		speed = Mathf.Lerp(speed, 0, Time.deltaTime * acceleration);

		Quaternion rotation = transform.localRotation;
		Vector3 angles = rotation.eulerAngles;
		angles.y = angles.y + (speed * Time.deltaTime);
		rotation.eulerAngles = angles;
		transform.localRotation = rotation;
	}	
}
