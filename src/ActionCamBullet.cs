using UnityEngine;

/// <summary>
/// The bullet followed by the action camera. dead is up once its shot has killed the target.
/// </summary>
public class ActionCamBullet : MonoBehaviour {

	[System.NonSerialized]
	public static bool dead;
}
