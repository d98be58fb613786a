/*
 * Plays a timed chain of three intro clips, then enables sniper aiming and shows the spotlight.
 * Start clears the shared static flags, the aiming flag and the spotlight. After that, each step
 * schedules the next by name with Invoke: delay12 plays startSound, delay plays startSound1, and
 * delay1 plays startSound2 and queues both delay2 and delay22. The static flags let other classes
 * see which clip is current.
 */
using UnityEngine;
using System;

[Serializable]
public class soundManager : MonoBehaviour {

	public AudioClip startSound;
	public AudioClip startSound1;
	public AudioClip startSound2;
	public AudioClip startSound3;
	public AudioClip startSound4;
	public bool  sound1 	= false;
	
	
	public GameObject spotlight;
	[NonSerialized]
	static public  bool startsoundbool = false;
	[NonSerialized]
	static public bool startsound1bool = false;
	[NonSerialized]
	static public  bool startsound2bool = false;

	// this is the start of the battle section, starts with the startSound
	// plays flash light i.e spotlight.
	// sniper target turns true in the progression of the story.	
	public virtual void  Start (){
		startsoundbool = false;
		startsound1bool = false;
		startsound2bool = false;
		SniperScript.aimtrue = false;
		spotlight . SetActive (false);
		// Aiming turns on 2.5 + 6.2 + 6.7 + 3 = 18.4 seconds after Start.
		Invoke ("delay12", 2.5f);
	}

	//updage nothing
	public virtual void  Update (){

	
	}

	public virtual void  delay (){
		startsound1bool = true;
		startsoundbool = false;
		if (startsound1bool) {
			audio.PlayOneShot (startSound1, 2);
			CancelInvoke ("delay");
			Invoke ("delay1", 6.7f);
		}

	}

	public virtual void  delay12 (){
		startsoundbool = true;
		if (startsoundbool) {
			audio.PlayOneShot (startSound, 2);
			CancelInvoke ("delay12");
			Invoke ("delay", 6.2f);
		}
	}
	
	public virtual void  delay1 (){
		startsound2bool = true;
		startsound1bool = false;
		if (startsound2bool) {
			audio.PlayOneShot (startSound2, 2);
			Invoke ("delay2", 3);
			Invoke ("delay22", 3);
			CancelInvoke ("delay1");
		}
	}

	public virtual void  delay2 (){
		SniperScript.aimtrue = true;
		spotlight . SetActive (true);
		
	}

	public virtual void delay22 ()
	{
		startsound2bool = false;
	}

}
