/*
 * Once SniperScript.attack turns true, removes the constraints on both tower rigidbodies and shows
 * re. It also raises the static track flag once, using counter as a guard. Start clears track and
 * hides re.
 */
using UnityEngine;

[System.Serializable]
public class smoke : MonoBehaviour {

	public GameObject re;
	public GameObject tower;
	public GameObject tower1;
	public static bool track;
	public int counter=0;
	// Use this for initialization
	public void  Start () {
		track = false;
		re.SetActive (false);
	}
	
	// Update is called once per frame
	public void  Update () {
	if(SniperScript.attack)
		{
			// The constraints are cleared again on every frame while attack stays true.
			tower.rigidbody.constraints=RigidbodyConstraints.None;
			tower1.rigidbody.constraints=RigidbodyConstraints.None;
			re.SetActive (true);
			if(counter==0)
			{
			track=true;
			counter=1;
			}
		}
	}
}
