/*
 * Starts loading the scene LEVEL1FINAL asynchronously on Start and logs a message when it
 * finishes.
 */
using UnityEngine;
using System.Collections;

public class loadingscene : MonoBehaviour {
	
	public float percentageLoaded;
	
	public GUIText guiText;
	
	IEnumerator Start () {
		
		
		AsyncOperation async =  Application.LoadLevelAsync ("LEVEL1FINAL");
		yield return async;
		Debug.Log("Loading complete");
		
	}
}
