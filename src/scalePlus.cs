using UnityEngine;

public class scalePlus : MonoBehaviour {

    public int scaleMax;
    public float speed;

    // Use this for initialization
    void Start () {
        // Scale becomes i * speed until x reaches scaleMax. With speed 0.5 and scaleMax 3 it stops
        // at 3 after six steps.
        int i = 1;
        while (transform.localScale.x < scaleMax)
        {
            transform.localScale = new Vector3(i, i, i) * speed;
            i++;
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
