/*
 * Pans this object while the left mouse button is held, moving it each frame by the pointer's
 * viewport offset from the press point.
 */
using UnityEngine;

public class Background : MonoBehaviour {

    private Vector3 dragOrigin;
    public float dragSpeed = 2.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButtonDown(0))
        {
            dragOrigin = Input.mousePosition;
            return;
        }

        if (!Input.GetMouseButton(0)) return;

        Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - dragOrigin);
        // Screen vertical offset drives world Z, so the pan stays in the X–Z plane.
        Vector3 move = new Vector3(pos.x * dragSpeed, 0, pos.y * dragSpeed);

        transform.Translate(move, Space.World);
	}
}
