using UnityEngine;

/// <summary>
/// The final helicopter's script, which Spotter12 enables at its last stop. It declares no members
/// of its own.
/// </summary>
public class helimove3 : MonoBehaviour {

}
