using UnityEngine;

[System.Serializable]
public class HeliMainWing1 : MonoBehaviour {
	 public GameObject topfan;
    public float wingsSpeed = 1000;
 


    // Update is called once per frame
    public virtual void Update () {
      
        // Same rate about local y: 1000 degrees per second, about 2.8 turns.
        topfan.transform.Rotate(0,wingsSpeed*Time.deltaTime,0);
    }
}
