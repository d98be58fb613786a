using UnityEngine;

/// <summary>
/// Counts the enemies in sight for group 2.
/// </summary>
public class enemylength2 : MonoBehaviour {

	[System.NonSerialized]
	public static int enemycount;
}
