using UnityEngine;

public class kills : MonoBehaviour {
	
	
	[System.NonSerialized]
	public static int count;
	int Best;
	public GUISkin guiSkin;

	void Start () {
		// count is static and outlives the scene, so each Start resets the tally to zero.
		count = 0;
	
	}
	
	void Update () {
	}
	
	void OnGUI()
	{
		GUI.skin = guiSkin;
		GUI.depth = 0;
		
		GUI.Label(new Rect(Screen.width * 0.22f,Screen.height * 0.122f,Screen.width * 0.1f,Screen.height * 0.1f)," "+ count , guiSkin.customStyles[0]);
		
		if(Spotter.playerHealth <= 0 )
		{
		// GetInt gives 0 for a missing key, so a first run always saves; a tie also rewrites the
		// best and sets "lead".
		if(count >= PlayerPrefs.GetInt("bestscore"))
		{
			Best = count;
			PlayerPrefs.SetInt("bestscore",Best);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("lead",1);
		}
		}
	}
}
