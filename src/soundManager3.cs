using UnityEngine;
using System;

[Serializable]
public class soundManager3 : MonoBehaviour
	{

	public AudioClip startSound;
	public AudioClip startSound1;
	public AudioClip startSound2;
	public AudioClip startSound3;
	public AudioClip startSound4;
	public bool sound1 = false;
	public AudioClip track;
	public AudioClip track1;

	[NonSerialized]
	static public bool startsoundbool = false;
	[NonSerialized]
	static public bool startsound1bool = false;
	[NonSerialized]
	static public bool startsound2bool = false;

	// this is the start of the battle section, starts with the startSound
	// there are track for different enemys as well
	// sniper target turns true in the progression of the story.
	public virtual void Start()
	{
		// Static flags persist across scene loads and are reset for each battle.
		startsoundbool = false;
		startsound1bool = false;
		startsound2bool = false;
		SniperScript.aimtrue = false;
		// Chain: delay12 at 2.5s, delay at 6.5s, delay2 at 9s unlocks aiming.
		Invoke("delay12", 2.5f);
	}

	// Update is called once per frame
	public virtual void Update()
	{
		if (enemylength.track)
		{
			audio.PlayOneShot(track, 2);
			// Once raised, startsound2bool is never cleared in this class.
			Invoke("delay22", 0.1f);
			enemylength.track = false;
		}
		// This reads the Spotter2 flag, not enemylength, and clears it after one play.
		if (Spotter2.track1)
		{
			audio.PlayOneShot(track1, 2);
			Spotter2.track1 = false;
		}
	}

	public virtual void delay()
	{
		startsound1bool = true;
		startsoundbool = false;
		if (startsound1bool)
		{
			audio.PlayOneShot(startSound1, 2);
			Invoke("delay2", 2.5f);
			CancelInvoke("delay");
		}

	}

	public virtual void delay12()
	{
		startsoundbool = true;
		if (startsoundbool)
		{
			audio.PlayOneShot(startSound, 2);
			CancelInvoke("delay12");
			Invoke("delay", 4f);
		}
	}

	/// <summary>
	/// Nothing here schedules delay1, so startSound2 plays only if it is invoked from elsewhere.
	/// </summary>
	public virtual void delay1()
	{
		audio.PlayOneShot(startSound2, 2);
		CancelInvoke("delay1");
	}

	public virtual void delay2()
	{
		SniperScript.aimtrue = true;
		startsound1bool = false;
	}

	public virtual void delay22()
	{
		startsound2bool = true;
	}


}
