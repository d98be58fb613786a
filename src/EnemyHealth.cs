/*
 * Keeps an enemy's health, set to 100 in Start, and on every frame it is zero or below holds the
 * Animator in Death with the other state bools cleared. The death clip plays once, only when the
 * sound setting is on. resetFlag and setFlag turn instRagDoll off and on.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyHealth : MonoBehaviour
{
	public int enemyHealth;

	public bool instRagDoll = true;

	public AudioClip Enemy_DieSound;

	private bool DeathSound = true;

	private Animator anim;

	public void Start()
	{
		this.anim = base.GetComponent<Animator>();
		this.enemyHealth = 100;
	}

	public void Update()
	{
		if (this.enemyHealth <= 0)
		{
			if (this.DeathSound)
			{
				if (PlayerPrefs.GetString("Sound Status") == "True")
				{
					base.audio.PlayOneShot(this.Enemy_DieSound, 20f);
				}
				this.DeathSound = false;
			}
			this.anim.SetBool("Death", true);
			this.anim.SetBool("Attack", false);
			this.anim.SetBool("Idle", false);
			this.anim.SetBool("Move", false);
			this.anim.SetBool("Crouch", false);
		}
	}

	public void resetFlag()
	{
		this.instRagDoll = false;
	}

	public void setFlag()
	{
		this.instRagDoll = true;
	}
}
