using UnityEngine;

[System.Serializable]
public class ad : MonoBehaviour {
	//Adjust these values to change the range!
	public float amount = 0.02f;
	public float maxAmount = 0.03f;
	public float smooth = 3;
	
	private Vector3 def;
	
	void Start()
	{
		def = transform.localPosition;
	}
	
	void Update()
	{
		//Get the Mouse inputs
		float moveX = -Input.GetAxis("Mouse X") * amount;
		float moveY = -Input.GetAxis("Mouse Y") * amount;
		
		//Make sure the maximum values are not reached
		if(moveX > maxAmount) moveX = maxAmount;
		if(moveX < -maxAmount) moveX = -maxAmount;
		if(moveY > maxAmount) moveY = maxAmount;
		if(moveY < -maxAmount) moveY = -maxAmount;
		
		// Offset from the start pose; at 60 fps the Lerp covers 5% of the gap each frame.
		Vector3 final = new Vector3(def.x + moveX, def.y + moveY, def.z);
		
		//Lerp it
		transform.localPosition = Vector3.Lerp(transform.localPosition, final, Time.deltaTime * smooth);
	}
}
