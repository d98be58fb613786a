/*
 * Draws a five-page level-select menu in OnGUI, where counter (0 to 4) picks the page. Each page
 * from 1 up shows an unlocked panel with a play button only when PlayerPrefs holds the string
 * "true" under the previous level's "levelNcleared" key; otherwise it shows a locked panel. Every
 * page has a back button that loads scene 1. Arrow buttons step counter, and b hides the forward
 * arrow on the last page. Each click sound plays only when "SoundOn" reads "True".
 */
using UnityEngine;
using System.Collections;

public class levelslection : MonoBehaviour {

	public Texture levelslection_text;
	public int loadValue = 1;
	public float loadTime;
	/// <summary>
	/// Screen size is read once at Start, and every rect below scales from that size.
	/// </summary>
	float SH, SW;
	public GUISkin skins;
	public int counter;
	public Texture LevelLocked;
	public Texture LockedMessage;
	public Texture uLevel1;
	public Texture uLevel1_lock;
	public Texture uLevel11;
	public Texture uLevel2;
	public Texture uLevel2_lock;
	public Texture uLevel3;
	public Texture uLevel3_lock;
	public Texture uLevel4;
	public Texture uLevel4_lock;
	public Texture uLevel5;
	public Texture uLevel5_lock;
	public Texture Level1;
	public Texture Level2;
	public Texture Level3;
	public Texture Level4;
	public Texture Level5;
	public Texture nextbutton;
	public AsyncOperation async;
	public bool b = true;
 
	 [System.NonSerialized]
	 public static bool wait1;
	 public AudioClip buttonClick;

	void Start () 
	{
		// Start writes "menuscene" as 0 and "LoadLevel" as 1 to PlayerPrefs; this class reads
		// neither key back.
		PlayerPrefs.SetInt("menuscene",0);
		SH = Screen.height; SW = Screen.width;
		counter = 0;
		PlayerPrefs.SetInt("LoadLevel",1);
		// Logs the stored LoadFromLevelSelection value, which GetInt returns as 0 when the key was
		// never set.
		Debug.Log(PlayerPrefs.GetInt("LoadFromLevelSelection"));
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
	void XYZ()
	{
	}
	
	/// <summary>
	/// Adds 0.2 per physics step and rolls over at 3, so loadValue rises by one about every 15
	/// steps. With a 0.02 s step that is roughly every 0.3 s.
	/// </summary>
	void FixedUpdate () 
	{
		loadTime += 0.2f;
		 if(loadTime >= 3)
		 {
			loadValue ++;
			loadTime = 0 ;
		 }
	}
	

void OnGUI()
{
	 
	// The full-screen background is drawn first so that later draws in this pass land on top of
	// it.
	GUI.DrawTexture(new Rect(0,0,SW,SH),uLevel11);

	GUI.DrawTexture(new Rect(SW * 0.07f,SH * 0.13f,SW * 0.2f,SH * 0.04f),levelslection_text);
	
	// Page 0 has no unlock check, so level 1 can always be played.
	if(counter == 0)
	{
		GUI.DrawTexture(new Rect(SW * 0.08f ,SH* 0.24f,SW * 0.8f,SH * 0.57f),uLevel1);
		GUI.DrawTexture(new Rect(SW * 0.07f,SH * 0.13f,SW * 0.2f,SH * 0.04f),levelslection_text);
		
		
			// This lower-right rect with style 11 is the back button on every page; it loads scene
			// 1.
			if(GUI.Button(new Rect(SW * 0.681f,SH * 0.875f,SW * 0.2f,SH * 0.08f),"",skins.customStyles[11]))
			{				
				Application.LoadLevel(1);
				if(PlayerPrefs.GetString("SoundOn") == "True")
				audio.PlayOneShot(buttonClick, 2);
			}
			// Play button for level 1: clears LoadFromLevelSelection and loads LEVEL1FINAL
			// asynchronously by name, while later pages load by build index.
			if(GUI.Button(new Rect(SW * 0.42f, SH * 0.47f, SW * 0.1f ,SH * 0.11f),"",skins.customStyles[9]))
			{
				PlayerPrefs.SetInt("LoadFromLevelSelection",0);
				Application.LoadLevelAsync("LEVEL1FINAL");
				if(PlayerPrefs.GetString("SoundOn") == "True")
				audio.PlayOneShot(buttonClick, 2);
			}
		
		
	}
	if(counter == 1)
	{
		GUI.DrawTexture(new Rect(0,0,SW,SH),uLevel11);
		// Page 1 unlocks only when level1cleared is exactly "true". Any other value, including an
		// unset key, shows the locked panel with no play button.
		if(PlayerPrefs.GetString("level1cleared") == "true")
		{
			GUI.DrawTexture(new Rect(SW * 0.08f ,SH* 0.24f,SW * 0.8f,SH * 0.57f),uLevel2);
			
			if(GUI.Button(new Rect(SW * 0.681f,SH * 0.875f,SW * 0.2f,SH * 0.08f),"",skins.customStyles[11]))
			{				
				Application.LoadLevel(1);
				if(PlayerPrefs.GetString("SoundOn") == "True")
				audio.PlayOneShot(buttonClick, 2);
			}
				if(GUI.Button(new Rect(SW * 0.42f, SH * 0.47f, SW * 0.1f ,SH * 0.11f),"",skins.customStyles[9]))
				{				
					
					// Load runs up to its first yield at once, so the activity indicator starts
					// before the blocking LoadLevel call below.
					StartCoroutine(Load());
					// This is build index 4; pages 2, 3 and 4 load indices 5, 6 and 7 the same
					// way.
					Application.LoadLevel(4);
					if(PlayerPrefs.GetString("SoundOn") == "True")
					audio.PlayOneShot(buttonClick, 2);
				}
				
		}
		else
		{
			GUI.DrawTexture(new Rect(SW * 0.08f ,SH* 0.24f,SW * 0.8f,SH * 0.57f),uLevel2_lock);
			if(GUI.Button(new Rect(SW * 0.681f,SH * 0.875f,SW * 0.2f,SH * 0.08f),"",skins.customStyles[11]))
			{
								
				Application.LoadLevel(1);
				if(PlayerPrefs.GetString("SoundOn") == "True")
				audio.PlayOneShot(buttonClick, 2);
			}
			
		}
	}
	if(counter == 2)
	{
		GUI.DrawTexture(new Rect(0,0,SW,SH),uLevel11);
		if(PlayerPrefs.GetString("level2cleared") == "true")
		{
			GUI.DrawTexture(new Rect(SW * 0.08f ,SH* 0.24f,SW * 0.8f,SH * 0.57f),uLevel3);
			if(GUI.Button(new Rect(SW * 0.681f,SH * 0.875f,SW * 0.2f,SH * 0.08f),"",skins.customStyles[11]))
			{				
				
				Application.LoadLevel(1);
				if(PlayerPrefs.GetString("SoundOn") == "True")
				audio.PlayOneShot(buttonClick, 2);
			}
				if(GUI.Button(new Rect(SW * 0.42f, SH * 0.47f, SW * 0.1f ,SH * 0.11f),"",skins.customStyles[9]))
				{				
					
					StartCoroutine(Load());
					Application.LoadLevel(5);
					if(PlayerPrefs.GetString("SoundOn") == "True")
					audio.PlayOneShot(buttonClick, 2);
				}
		}
		else
		{

			GUI.DrawTexture(new Rect(SW * 0.08f ,SH* 0.24f,SW * 0.8f,SH * 0.57f),uLevel3_lock);
			if(GUI.Button(new Rect(SW * 0.681f,SH * 0.875f,SW * 0.2f,SH * 0.08f),"",skins.customStyles[11]))
			{				
				
				Application.LoadLevel(1);
				if(PlayerPrefs.GetString("SoundOn") == "True")
				audio.PlayOneShot(buttonClick, 2);
			}
		}	
	}
	if(counter == 3)
	{
		GUI.DrawTexture(new Rect(0,0,SW,SH),uLevel11);
		if(PlayerPrefs.GetString("level3cleared") == "true")
		{
			GUI.DrawTexture(new Rect(SW * 0.08f ,SH* 0.24f,SW * 0.8f,SH * 0.57f),uLevel4);
			if(GUI.Button(new Rect(SW * 0.681f,SH * 0.875f,SW * 0.2f,SH * 0.08f),"",skins.customStyles[11]))
			{				
				
				Application.LoadLevel(1);
				if(PlayerPrefs.GetString("SoundOn") == "True")
				audio.PlayOneShot(buttonClick, 2);
			}
				if(GUI.Button(new Rect(SW * 0.42f, SH * 0.47f, SW * 0.1f ,SH * 0.11f),"",skins.customStyles[9]))
				{				
					
					StartCoroutine(Load());
					Application.LoadLevel(6);
					if(PlayerPrefs.GetString("SoundOn") == "True")
					audio.PlayOneShot(buttonClick, 2);
					GUI.DrawTexture(new Rect(SW * 0.2f,SH * 0.3f,SW * 0.6f,SH * 0.5f),uLevel4);
				}
		}
		else
		{
				if(GUI.Button(new Rect(SW * 0.681f,SH * 0.875f,SW * 0.2f,SH * 0.08f),"",skins.customStyles[11]))
				{				
					Application.LoadLevel(1);
					if(PlayerPrefs.GetString("SoundOn") == "True")
					audio.PlayOneShot(buttonClick, 2);
				}
			GUI.DrawTexture(new Rect(SW * 0.08f ,SH* 0.24f,SW * 0.8f,SH * 0.57f),uLevel4_lock);
			
		}	
	}
	if(counter == 4)
	{	
		GUI.DrawTexture(new Rect(0,0,SW,SH),uLevel11);
		if(PlayerPrefs.GetString("level4cleared") == "true")
		{
			GUI.DrawTexture(new Rect(SW * 0.08f ,SH* 0.24f,SW * 0.8f,SH * 0.57f),uLevel5);
			if(GUI.Button(new Rect(SW * 0.681f,SH * 0.875f,SW * 0.2f,SH * 0.08f),"",skins.customStyles[11]))
			{				
				
				Application.LoadLevel(1);
				if(PlayerPrefs.GetString("SoundOn") == "True")
				audio.PlayOneShot(buttonClick, 2);
			}
				if(GUI.Button(new Rect(SW * 0.42f, SH * 0.47f, SW * 0.1f ,SH * 0.11f),"",skins.customStyles[9]))
				{				
					
					StartCoroutine(Load());
					Application.LoadLevel(7);
					if(PlayerPrefs.GetString("SoundOn") == "True")
					audio.PlayOneShot(buttonClick, 2);
					GUI.DrawTexture(new Rect(SW * 0.2f,SH * 0.3f,SW * 0.6f,SH * 0.5f),uLevel5);
				}
		}
		else
		{
			
			GUI.DrawTexture(new Rect(SW * 0.08f ,SH* 0.24f,SW * 0.8f,SH * 0.57f),uLevel5_lock);
			if(GUI.Button(new Rect(SW * 0.681f,SH * 0.875f,SW * 0.2f,SH * 0.08f),"",skins.customStyles[11]))
			{				
				Application.LoadLevel(1);
				if(PlayerPrefs.GetString("SoundOn") == "True")
				audio.PlayOneShot(buttonClick, 2);
			}
			
		}	
	}
	
	// This check runs on every GUI pass, so reaching page 4 hides the forward arrow until the back
	// arrow sets b again.
	if(counter == 4)
		b = false;
	
	if(b)
	{
		// Forward arrow: counter goes up by one and is clamped back to 4 if it reaches 5. The new
		// page appears on the next GUI pass, because this pass has already drawn the old one.
		if(GUI.Button(new Rect(SW * 0.9f,SH * 0.46f,SW * 0.09f,SH * 0.11f),"",skins.customStyles[8]))
		{
			counter ++;
			print ("counter:"+counter);
			if(counter == 5)
				counter = 4;
			if(PlayerPrefs.GetString("SoundOn") == "True")
			audio.PlayOneShot(buttonClick, 2);
	}
	}
	// Page 0 has no back arrow. Returning here also skips the trailing title draw, which page 0
	// has already done twice above.
	if(counter == 0)
		return;
	// Back arrow: it re-enables the forward arrow and steps counter down. For example, from page
	// 4, b becomes true and counter becomes 3.
	if(GUI.Button(new Rect(SW * 0.02f,SH * 0.46f,SW * 0.09f,SH * 0.11f),"",skins.customStyles[10]))
	{
		b = true;
		print ("counter:"+counter);
		counter --;
		if(PlayerPrefs.GetString("SoundOn") == "True")
		audio.PlayOneShot(buttonClick, 2);
		if(counter < 0)
		{
			Application.LoadLevel(1);
		}
	}
		GUI.DrawTexture(new Rect(SW * 0.07f,SH * 0.13f,SW * 0.2f,SH * 0.04f),levelslection_text);
}
/// <summary>
/// Turns on the large handheld activity indicator, then yields once before ending.
/// </summary>
IEnumerator Load()
{
	print ("Isloaded calledd");
	Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
	Handheld.StartActivityIndicator();
	yield return new WaitForSeconds(0);
}
}
