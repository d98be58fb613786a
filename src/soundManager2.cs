/*
 * Plays a two-clip intro and then enables sniper aiming; it also plays a clip whenever a Spotter2
 * static flag is raised. Start resets the four static flags and aiming, then schedules delay12.
 * delay12 plays startSound and queues delay. delay plays startSound1 and queues delay2, which
 * clears startsound1bool and sets SniperScript.aimtrue.
 */
using UnityEngine;
using System;

[Serializable]
public class soundManager2 : MonoBehaviour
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
	[NonSerialized]
	static public bool startsound3bool = false;

	// this is the start of the battle section, starts with the startSound
	// there are track for different enemys as well
	// sniper target turns true in the progression of the story.
	public virtual void Start()
	{
		startsoundbool = false;
		startsound1bool = false;
		startsound2bool = false;
		startsound3bool = false;
		SniperScript.aimtrue = false;
		// Aiming turns on 2.5 + 3.5 + 3.5 = 9.5 seconds after Start.
		Invoke("delay12", 2.5f);
	}

	// Update is called once per frame

	public virtual void Update()
	{
		// Clearing the flag after playing makes each raise by Spotter2 play its clip once.
		if (Spotter2.track)
		{
			audio.PlayOneShot(track, 2);
			// startsound2bool goes true 0.5 seconds after the clip, and d clears it 2.5 seconds
			// later, so it stays up for about 2.5 seconds.
			Invoke("delay22", 0.5f);
			Spotter2.track = false;
		}
		if (Spotter2.track1)
		{
			audio.PlayOneShot(track1, 2);
			Invoke("delay23", 0.5f);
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
			Invoke("delay2", 3.5f);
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
			Invoke("delay", 3.5f);
		}
	}

	public virtual void delay1()
	{
		audio.PlayOneShot(startSound2, 2);
		CancelInvoke("delay1");
	}

	public virtual void delay2()
	{
		startsound1bool = false;
		SniperScript.aimtrue = true;
	}

	public virtual void delay22()
	{
		startsound2bool = true;
		Invoke("d", 2.5f);
		CancelInvoke("delay22");
	}

	public virtual void delay23()
	{
		Invoke("d1", 2.5f);
		startsound3bool = true;
		CancelInvoke("delay23");
	}

	public virtual void d()
	{
		startsound2bool = false;
	}

	public virtual void d1()
	{
		startsound3bool = false;
	}



}
