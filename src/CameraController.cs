/*
 * Drives the level camera vertically between y 0 (top) and levelDeep (bottom). On scrolling
 * levels, PositionCamera starts it at levelDeep and Update glides it up to the top, then drag
 * panning and following the ball take over. The static viewSet is shared with Ball, which clears
 * it to replay the glide, and with Controller, which fades by it.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

    public GameObject ball;
    private bool scrollingLevel;
    public static bool viewSet = false;
    private float levelDeep;//get deep of scrolling level from level manager

    //Cam
    public float dragSpeed;
    private Vector3 dragOrigin;

    // Use this for initialization
    void Start(){

        PositionCamera ();     
    }
	
	// Update is called once per frame
	void Update () {

//Upper boundary
        if (viewSet == false) {
            // Glides up at 4.5 units a second; from levelDeep −9 it reaches the top in 2 s.
            transform.Translate (Vector2.up * (4.5f) * (Time.deltaTime));
            if (transform.position.y > 0f){
                transform.position = new Vector3(0, 0, -10);
                viewSet = true;
            }
        }

//Cam
        if (LevelManager.partTouched == false && Hand.ballDropped == false)	{

            if (Input.GetMouseButtonDown(0))
            {
                dragOrigin = Input.mousePosition;
                return;
            }

            if (!Input.GetMouseButton(0)) return;

            Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - dragOrigin);
            // Drag is inverted: pulling the pointer down moves the camera up.
            Vector3 move = new Vector3(0, pos.y * -dragSpeed,0);
            transform.Translate(move, Space.World);
        }

//Upper boundary
        if (transform.position.y > 0) {
            transform.position = new Vector3(0, 0, -10);
        }
//Lower boundary
        if (transform.position.y < levelDeep) {
            transform.position = new Vector3(0, levelDeep, -10);
        }

//Lower boundary
        if (scrollingLevel==true) {
            if (ball.transform.position.y < 0) {
                if (transform.position.y > levelDeep) {
                    // Tracks the ball's height only while the ball is below the top and the camera
                    // is above the floor.
                    transform.position = new Vector3 (0, ball.transform.position.y, -10);
                }
            }
        }

    }

    /// <summary>
    /// Finds the manager by the object name "LevelManager"; viewSet false starts the upward glide,
    /// true skips it.
    /// </summary>
    public void PositionCamera () {
        //getting the level deep
        GameObject levelManager = GameObject.Find("LevelManager");
        LevelManager lmLevel = levelManager.GetComponent<LevelManager>();
        scrollingLevel = lmLevel.scrollingLevel;
        levelDeep = lmLevel.levelDeep;

        //setting the camera view scale based deep
        if (scrollingLevel == true) {
            viewSet = false;
            transform.position = new Vector3(0, levelDeep, -10);
        }
        else{
            viewSet = true;
        }
    }

}
