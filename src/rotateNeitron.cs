using UnityEngine;

public class rotateNeitron : MonoBehaviour {

    public float speed;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Turns by speed degrees each frame, not each second, so the spin rate follows the frame
        // rate.
        transform.Rotate(Vector3.back, speed);
    }

}
