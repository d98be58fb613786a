using UnityEngine;
using System;

[Serializable]
public class soundManager1 : MonoBehaviour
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
	public static bool startsoundbool = false;
	[NonSerialized]
	public static bool startsound1bool = false;
	[NonSerialized]
	public static bool startsound2bool = false;

	// this is the start of the battle section, starts with the startSound
	// the startsound 1 is played after 3 sec of starting.
	// there are track for different enemys as well
	// sniper target turns true in the progression of the story.
	public virtual void Start()
	{
		// Static flags keep their values across scene loads, so each battle resets them.
		startsoundbool = false;
		startsound1bool = false;
		startsound2bool = false;
		// Aiming is locked until delay2 runs, about 11.7s in (2.2 + 3 + 2.8 + 3.7).
		SniperScript.aimtrue = false;
		Invoke("delay12", 2.2f);
	}

	// Update is called once per frame
	public virtual void Update()
	{
		if (smoke.track)
		{
			// Clearing the flag after playing makes each alert sound once per raise rather than
			// every frame.
			audio.PlayOneShot(track, 2);
			smoke.track = false;
		}
		if (Spotter1.sound)
		{
			audio.PlayOneShot(track1, 2);
			Spotter1.sound = false;
		}
	}

	public virtual void delay()
	{
		startsound1bool = true;
		startsoundbool = false;
		if (startsound1bool)
		{
			audio.PlayOneShot(startSound1, 2);
			CancelInvoke("delay");
			Invoke("delay1", 2.8f);
		}

	}

	public virtual void delay12()
	{
		startsoundbool = true;
		if (startsoundbool)
		{
			audio.PlayOneShot(startSound, 2);
			CancelInvoke("delay12");
			Invoke("delay", 3f);
		}
	}

	public virtual void delay1()
	{
		startsound2bool = true;
		startsound1bool = false;
		if (startsound2bool)
		{
			audio.PlayOneShot(startSound2, 2);
			// delay2 and delay22 share one delay, so aiming unlocks as the spoken flag clears.
			Invoke("delay2", 3.7f);
			Invoke("delay22", 3.7f);
			CancelInvoke("delay1");
		}
	}

	public virtual void delay2()
	{
		SniperScript.aimtrue = true;
		CancelInvoke("delay2");
	}

	public virtual void delay22()
	{
		startsound2bool = false;
	}

}
