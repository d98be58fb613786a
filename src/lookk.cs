/*
 * Keeps this object facing Heli_final every frame. Once spotter_ply is inactive, it shows
 * spotter_heli_ply and sets the static pass_level3 twelve seconds later.
 */
using UnityEngine;

public class lookk : MonoBehaviour {

	[System.NonSerialized]
	public static bool pass_level3;
	public Transform Heli_final;
	public GameObject spotter_ply;
	public GameObject spotter_heli_ply;
	// Use this for initialization
	void Start () 
	{
	pass_level3 = false;
	spotter_heli_ply.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		gameObject.transform.LookAt(Heli_final);
		if(!spotter_ply.active)
		{
		spotter_heli_ply.SetActive(true);
			Invoke("Pass_level",12);
		
		}
	}
	void Pass_level()
	{
		pass_level3 = true;	
	}
}
