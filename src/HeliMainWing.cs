using UnityEngine;

[System.Serializable]
public class HeliMainWing : MonoBehaviour {
	 public GameObject topfan;
    public float wingsSpeed = 1000;
 


    // Update is called once per frame
    public virtual void Update () {
      
        // 1000 degrees per second is about 2.8 turns a second at any frame rate.
        topfan.transform.Rotate(0,0,wingsSpeed*Time.deltaTime);
    }
}
