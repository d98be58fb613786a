/*
 * Runs a one-time helicopter sequence. On the first Update it schedules HeliIntelliganci to be
 * enabled at 0.5 s. At 10 s, it enables DepartingScript and disables HeliIntelliganci. It plays
 * the engine clip when sound is on.
 */
using UnityEngine;

[System.Serializable]
public class HeliScriptInvoke : MonoBehaviour {
	public GameObject TargetCube                ;
	public float Active                    = 5.3f;
	public HeliAI2 HeliIntelliganci             ;
	public HeliAIReturn2 DepartingScript        ;
	public GameObject EnemyActive               ;
	public bool startHeli                       ;
	[System.NonSerialized]
public static bool shouldInstantiateHeliEnemy  ;
	public AudioClip enemyHeliAudio             ;
	// Use this for initialization
	public virtual void Start () {
		startHeli = true;
	}
	 public virtual void ActivateHeliEnemy() {
	
	}


	// Update is called once per frame
	public virtual void Update () {
		if(Input.GetKey(KeyCode.Escape)){
		}
// startHeli is set in Start and cleared here, so the Invokes and audio happen once. Setting it
// true again would restart the schedule.
if(startHeli){
		Invoke ("HeliflyToArrive",.50f);
		Invoke ("HeliflyToReturn",10);
		startHeli = false;
		
			string audioSetting = PlayerPrefs.GetString("Sound Status");
							
			// The engine sound plays only when the setting is "True".
			if(audioSetting == "True"){
							audio.clip = enemyHeliAudio;
							audio.Play();
							}
							

}
	
	}
	public virtual void HeliflyToArrive() {
		// If HeliIntelliganci starts disabled, its Start, and the 10 s and 11 s timers it sets,
		// begin only from this 0.5 s mark.
		HeliIntelliganci.enabled=true;
		}
	public virtual void HeliflyToReturn() {
		// At 10 s the departure script is enabled and the approach script disabled within the same
		// call.
		DepartingScript.enabled=true;
		HeliIntelliganci.enabled=false;
		}
}
