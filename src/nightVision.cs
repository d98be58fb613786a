/*
 * Toggles night vision with the F key: each press flips isNightVision and NightVisionLight
 * together. While night vision is on, OnGUI covers the whole screen with texture at fAlpha
 * opacity.
 */
using UnityEngine;

public class nightVision : MonoBehaviour
{
	public Texture2D texture;
	 public bool isNightVision;
    public float fAlpha = 0.5f; // 0.0f for transparent through 1.0f for opaque
	public GameObject NightVisionLight;
	
   void Start()
    {
	 	NightVisionLight.active = false;
    }
	
    void Update()
    {
        if (Input.GetKeyDown("f") && !isNightVision)
        {
			isNightVision = true;
            NightVisionLight.active = true;
        }
		else if (Input.GetKeyDown("f") && isNightVision)
		{
			isNightVision = false;
            NightVisionLight.active = false;
		}
    }
	
    void OnGUI()
    {
    if(isNightVision)
	{
		// Only the alpha is replaced; the red, green and blue of the current GUI.color are kept.
		Color oldGUIColor = GUI.color;

        GUI.color = new Color(oldGUIColor.r,oldGUIColor.g,oldGUIColor.b, fAlpha);

        GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),texture);
	}
	}
}
