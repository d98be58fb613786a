using UnityEngine;

/// <summary>
/// Shared state of the enemies in sight: enemycount counts them, pass is up once the level is
/// passed, and track raises the alert sound.
/// </summary>
public class enemylength : MonoBehaviour {

	[System.NonSerialized]
	public static int enemycount;
	[System.NonSerialized]
	public static bool pass;
	[System.NonSerialized]
	public static bool track;
}
