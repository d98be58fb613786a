using UnityEngine;

[System.Serializable]
public class HeliBackWingSpin : MonoBehaviour {
	 public GameObject backFan;
    public float wingsSpeed = 1000;

    // Update is called once per frame
    public virtual void Update () {
     
        // About 1000 degrees per second on x at default; the fixed 180 terms add half-turns on y
        // and z every frame.
        backFan.transform.Rotate(wingsSpeed*Time.deltaTime,180,180);
    }
}
