using UnityEngine;

[System.Serializable]
public class HeliBackWingSpin1 : MonoBehaviour {
	 public GameObject backFan;
    public float wingsSpeed = 1000;

    // Update is called once per frame
    public virtual void Update () {
    
        // Spin on y scales with deltaTime; the 180 terms on x and z apply every frame.
        backFan.transform.Rotate(180,wingsSpeed*Time.deltaTime,180);
    }
}
