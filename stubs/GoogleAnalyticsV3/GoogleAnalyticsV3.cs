// Stand-in for the Google Analytics plugin's GoogleAnalyticsV3 component: it records and prints
// what it is told and sends nothing.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {

	public static GoogleAnalyticsV3 instance;
	public List<string> logged = new List<string>();

	public GoogleAnalyticsV3() {
		instance = this;
	}

	public void StartSession() {
		Record("StartSession");
	}

	public void LogScreen(string title) {
		Record("LogScreen " + title);
	}

	void Record(string what) {
		logged.Add(what);
		Debug.Log("Analytics: " + what);
	}
}
