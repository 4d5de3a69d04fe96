using UnityEngine;

public class zoom : MonoBehaviour {

    public float sensitivity;
    private Vector2 f0start;
    private Vector2 f1start;

    void Update()
    {
        if (Input.touchCount < 2)
        {
            // Zero marks that no pinch is in progress, so the next two-finger touch records fresh
            // start points.
            f0start = Vector2.zero;
            f1start = Vector2.zero;
        }
        if (Input.touchCount == 2)
        {
            Zoom();
        }
    }

    void Zoom()
    {
        if (f0start == Vector2.zero && f1start == Vector2.zero)
        {
            f0start = Input.GetTouch(0).position;
            f1start = Input.GetTouch(1).position;
        }
        Vector2 f0now = Input.GetTouch(0).position;
        Vector2 f1now = Input.GetTouch(1).position;
        // Positive when the fingers move closer, zero while they hold still. Starting 300 px apart
        // and now 200 gives +1, a forward move of sensitivity * deltaTime * 200.
        float sign = System.Math.Sign(Vector2.Distance(f1start, f0start) - Vector2.Distance(f0now, f1now));
        transform.position = Vector3.MoveTowards(transform.position, transform.position + transform.forward, sign * sensitivity * Time.deltaTime * Vector3.Distance(f0now, f1now));
    }
}
