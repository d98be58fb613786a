using UnityEngine;
using System;

[Serializable]
public class sreachRange : MonoBehaviour
	{

	public Transform target;
	public float attackdis;
	public Light myLight;

	public virtual void Start()
	{
		myLight = GetComponent<Light>();
	}

	public virtual void Update()
	{
		// check distance between collider and the target, turn on sniper mode if target is with the spot light.
		if (Vector3.Distance(transform.position, target.position) <= myLight.range)
		{
			SniperScript.counter = 1;
		}
	}


}
