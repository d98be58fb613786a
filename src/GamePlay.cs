/*
 * Draws a pause button and pause dialog and logs an analytics screen per level. Start re-enables
 * player damage, clears isPause and logs scenes 3 to 7. The pause button shows only while no pass
 * or game-over flag from the Spotter-style scripts is set. Pressing it or Escape freezes time,
 * mutes audio and sets isPause. From then on, DrawPauseDialog is drawn each GUI event until the
 * player resumes, restarts or returns to the menu.
 */
using UnityEngine;

[System.Serializable]
public class GamePlay : MonoBehaviour {

	public Texture texPause;
	public GUISkin guiSkin;
	float SW;
	float SH;
	public Texture Paused;
	public GameObject cameraaa;
	public AudioClip buttonClick;
	[System.NonSerialized]
public static bool isPause = false;
	
	// Use this for initialization
	public virtual void Start () {
	// Zero lets enemy hits reduce Spotter.playerHealth, as EnemyMove1 reads it.
	PlayerPrefs.SetInt("dont_reduce_health",0);
	SW = Screen.width;
	SH = Screen.height;
	SniperScript.attack=false;
 isPause = false;

  // Build indices 3 to 7 map to Levels 1 to 5. Other scenes, or a missing analytics instance, log
  // nothing.
  if(Application.loadedLevel==3)
 {
  if(GoogleAnalyticsV3.instance) GoogleAnalyticsV3.instance.LogScreen("Level 1 Scene");
  }
    if(Application.loadedLevel==4)
 {
  if(GoogleAnalyticsV3.instance) GoogleAnalyticsV3.instance.LogScreen("Level 2 Scene");
  }
   if(Application.loadedLevel==5)
 {
  if(GoogleAnalyticsV3.instance) GoogleAnalyticsV3.instance.LogScreen("Level 3 Scene");
  }
   if(Application.loadedLevel==6)
 {
  if(GoogleAnalyticsV3.instance) GoogleAnalyticsV3.instance.LogScreen("Level 4 Scene");
  }
   if(Application.loadedLevel==7)
 {
  if(GoogleAnalyticsV3.instance) GoogleAnalyticsV3.instance.LogScreen("Level 5 Scene");
  }
}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}
	
    	    	public virtual void DrawPauseDialog() {
    	    	// In scene 3 with the scope aimed, counter is 0 while paused and goes back to 1 on
    	    	// resume. This changes which branch EnemyMove1.Update takes.
    	    	if(Application.loadedLevel==3 && SniperScript.aimtrue) SniperScript.counter=0;
        // ---
        //  Pause the game.
        	Time.timeScale = 0;


		guiSkin.customStyles[0].fontSize=Screen.width/10;
		GUI.DrawTexture(new Rect(SW*0.1f, SH*0.1f, SW*0.8f, SH*0.8f), Paused);
		
		if(GUI.Button(new Rect(SW*0.21f, SH*0.13f, SW*0.07f, SH*0.04f), "", guiSkin.customStyles[23]))
		{}

		// The camera object is hidden while paused. Resume turns it back on, while menu and
		// restart rely on the scene load.
		if(cameraaa!=null) cameraaa.SetActive(false);

		if(GUI.Button(new Rect(SW * 0.615f, SH * 0.45f, SW * 0.25f, SH * 0.08f), "", guiSkin.customStyles[12])) {
			Application.LoadLevel(1);
			Time.timeScale = 1;
			AudioListener.volume=1;
			if(PlayerPrefs.GetString("SoundOn")=="True") audio.PlayOneShot(buttonClick, 2);
			
		}
		   
		// Holding R also resumes, since GetKey is true for every frame the key is down.
		if(GUI.Button(new Rect(SW * 0.165f, SH * 0.45f, SW * 0.25f, SH * 0.08f), "", guiSkin.customStyles[13]) || Input.GetKey(KeyCode.R)) { 
			if(Application.loadedLevel==3 && SniperScript.aimtrue) SniperScript.counter=1;
            		Spotter1.isPause =false;
            		Spotter2.isPause =false;
            		Time.timeScale = 1;
            		if(cameraaa!=null) cameraaa.SetActive(true);
            		isPause = false;
            		if(PlayerPrefs.GetString("SoundOn")=="True") audio.PlayOneShot(buttonClick, 2);
            		AudioListener.volume=1;
			
		}

		if(GUI.Button(new Rect(SW * 0.39f, SH * 0.45f, SW * 0.25f, SH * 0.08f), "", guiSkin.customStyles[14])) {
			Time.timeScale = 1;
			AudioListener.volume=1;
			Application.LoadLevel(Application.loadedLevel);
			if(PlayerPrefs.GetString("SoundOn")=="True") audio.PlayOneShot(buttonClick, 2);
		}

    	    	}
 
    // ---
    //  Handles GUI messages and draws everything.

	public virtual void OnGUI() {
	// Any of three pause flags opens the dialog, and resume clears all three.
	if(isPause || Spotter1.isPause || Spotter2.isPause) DrawPauseDialog();

    GUI.depth = 1;
	  if(!Spotter.pass && !Spotter1.pass && !snipermove2.pass && !enemylength.pass && !Spotter12.pass){ 
	     if(!Spotter.isGameOver && !patrolEnemy2.fail && !Spotter1.isGameOver && !Spotter2.isGameOver && !Spotter12.isGameOver)
         {
    	// Escape is read inside OnGUI, which can run several times a frame. GetKeyDown stays true
    	// for the whole frame, so the body may repeat, setting the same state.
    	if(GUI.Button(new Rect(SW*0.9f, SH*0.01f, SH*0.108f, SH*0.108f), texPause, guiSkin.customStyles[0]) || Input.GetKeyDown(KeyCode.Escape))
		{ 
			Time.timeScale = 0;
            isPause = true;
            PlayerPrefs.SetInt("Pause",1);
            if(PlayerPrefs.GetString("SoundOn")=="True") audio.PlayOneShot(buttonClick, 2);
            // Volume 0 mutes all audio while paused, and each dialog button restores 1.
            AudioListener.volume=0;
		
		}
    }
    }
    }
	
}
