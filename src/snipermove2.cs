using UnityEngine;

/// <summary>
/// The sniper's second position. pass is up once its level is passed.
/// </summary>
public class snipermove2 : MonoBehaviour {

	[System.NonSerialized]
	public static bool pass;
}
