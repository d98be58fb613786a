using UnityEngine;

/// <summary>
/// Counts the enemies in sight for group 3.
/// </summary>
public class enemylength3 : MonoBehaviour {

	[System.NonSerialized]
	public static int enemycount;
}
