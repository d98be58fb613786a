/*
 * Damage triggers Action, which sends an Action message to GO, ignoring absent receivers.
 */
using UnityEngine;

[System.Serializable]
public class Activate : MonoBehaviour {
	public GameObject GO;
	public virtual void ApplyDamage()
	{
		Action();
	}
	
	public virtual void Action()
	{
		GO.SendMessage("Action", SendMessageOptions.DontRequireReceiver);
	}
}
