/*
 * Only stores a Player object and an array of destination transforms.
 */
using UnityEngine;

[System.Serializable]
public class PlayerSpawner : MonoBehaviour {
	public Transform[] destination;
	public GameObject Player;
	
}
