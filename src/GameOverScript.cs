/*
 * Shows a game-over screen once any of several shared failure flags is set, and resets those flags
 * and time scale when the scene starts. OnGUI checks the flags on every GUI event and calls
 * OnDeath. OnDeath hides the spotter, records GameOver=1 once, freezes time and draws buttons for
 * the menu scene and a restart.
 */
using UnityEngine;

[System.Serializable]
public class GameOverScript : MonoBehaviour {

	public Texture GameOver;
	public GUISkin guiSkin;
	float SW;
	float SH;
	public AudioClip buttonClick;
	public GameObject spoter;
	
	bool saveGameOver;
	// Use this for initialization
	public virtual void Start () {
	// saveGameOver limits the PlayerPrefs write to once per scene load, because OnDeath runs on
	// every GUI event.
	saveGameOver=true;
	SW = Screen.width;
	SH = Screen.height;
	SniperScript.attack=false;
	Time.timeScale = 1;
	Spotter.isGameOver = false;
	Spotter1.isGameOver = false;
	Spotter2.isGameOver = false;
	Spotter12.isGameOver=false;
	patrolEnemy2.fail = false;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}

public virtual void OnDeath() {
if(spoter!=null)
spoter.SetActive(false);	
	if(saveGameOver) {
	 PlayerPrefs.SetInt("GameOver",1);
	saveGameOver = false;}

		// timeScale persists across scene loads, so both buttons set it back to 1.
		Time.timeScale = 0;
		

		guiSkin.customStyles[0].fontSize=Screen.width/10;
		GUI.DrawTexture(new Rect(SW*0.1f, SH*0.1f, SW*0.8f, SH*0.8f), GameOver);
		
		
		if(GUI.Button(new Rect(SW*0.21f, SH*0.13f, SW*0.09f, SH*0.04f), "", guiSkin.customStyles[22]))
		{}
		
		if(GUI.Button(new Rect(SW * 0.5f, SH * 0.45f, SW * 0.32f, SH * 0.1f), "", guiSkin.customStyles[15])) {
			Application.LoadLevel(1);
			Time.timeScale = 1;
			AudioListener.volume=1;
			if(PlayerPrefs.GetString("SoundOn")=="True") audio.PlayOneShot(buttonClick, 2);
		}
		if(GUI.Button(new Rect(SW * 0.213f, SH * 0.45f, SW * 0.32f, SH * 0.1f), "", guiSkin.customStyles[16])) {
			Time.timeScale = 1;
			AudioListener.volume=1;
			Application.LoadLevel(Application.loadedLevel);
			if(PlayerPrefs.GetString("SoundOn")=="True") audio.PlayOneShot(buttonClick, 2);
			
		}

    	}

    	public virtual void OnGUI() {
        GUI.skin = guiSkin;
		GUI.depth = 0;
        
		if(Spotter.isGameOver || patrolEnemy2.fail ||Spotter1.isGameOver || Spotter2.isGameOver || Spotter12.isGameOver) OnDeath();

    	}
	
}
