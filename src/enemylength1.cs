using UnityEngine;

/// <summary>
/// Counts the enemies in sight for group 1.
/// </summary>
public class enemylength1 : MonoBehaviour {

	[System.NonSerialized]
	public static int enemycount;
}
