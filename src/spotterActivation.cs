/*
 * Keeps the Spotter2 component disabled from Start; once fps is active in the hierarchy, delay
 * runs 3.5 seconds later, activating spot and enabling the component.
 */
using UnityEngine;
using System;

[Serializable]
public class spotterActivation : MonoBehaviour
	{
	// once the fpc is on, activate the spotter.
	public GameObject fps;
	public GameObject spot;
	public Spotter2 spotter;


	public virtual void Start()
	{
		spotter.enabled = false;
	}

	public virtual void Update()
	{
		if (fps.activeInHierarchy)
		{
			Invoke("delay", 3.5f);
		}
	}

	public virtual void delay()
	{
		spot.SetActive(true);
		spotter.enabled = true;
		CancelInvoke("delay");
	}


}
