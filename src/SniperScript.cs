using UnityEngine;

/// <summary>
/// The sniper's shared state. counter is 1 while sniper mode is on, attack is up while the sniper
/// attack runs, and aimtrue once aiming is unlocked.
/// </summary>
public class SniperScript : MonoBehaviour {

	[System.NonSerialized]
	public static int counter;
	[System.NonSerialized]
	public static bool attack;
	[System.NonSerialized]
	public static bool aimtrue;
}
