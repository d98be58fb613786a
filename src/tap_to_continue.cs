using UnityEngine;
using System;

[Serializable]
public class tap_to_continue : MonoBehaviour
	{

	public Texture tap_to;
	public Texture tap_to1;

	// Use this for initialization
	public virtual void Start()
	{
		// Analytics is optional: with no instance the screen still works, just unlogged.
		if (GoogleAnalyticsV3.instance)
		{// call Analytics
			GoogleAnalyticsV3.instance.StartSession();
			GoogleAnalyticsV3.instance.LogScreen("Tap to Continue");
		}
	}

	// Update is called once per frame
	public virtual void Update()
	{
		//wait for the any input the load the level 1
		if (Input.anyKey)
		{

			// Any key or touch loads the scene at build index 1.
			Application.LoadLevel(1);

		}
	}

	//logo draws there
	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tap_to);
		// Prompt spans half the screen width starting at 26%, and 15% of the height starting at
		// 70%.
		GUI.DrawTexture(new Rect((Screen.width * 0.26f), (Screen.height * 0.7f), (Screen.width * 0.5f), (Screen.height * 0.15f)), tap_to1);
	}


}
