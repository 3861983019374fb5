using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Controller : MonoBehaviour {

//calling pause
    public GameObject pause;

    //play audio click 
    public GameObject audioClick;

    private bool scrollingLevel;

    // Use this for initialization
    void Awake () {
       

    }

    // Use this for initialization
    void Start(){    //placed here, because we need a start view before it understands the parent
        GameObject levelManager = GameObject.Find("LevelManager");
        LevelManager lmLevel = levelManager.GetComponent<LevelManager>();
        scrollingLevel = lmLevel.scrollingLevel;

        if (scrollingLevel == true){      
            // The button is parented to the camera so it stays on screen while a scrolling level
            // moves.
            transform.parent = GameObject.Find("Camera Level").transform; // to make it a child to moving camera.
        }

    }

    // Update is called once per frame
    void Update () {

//Fade controller when in level
        if (Hand.ballDropped == true && scrollingLevel == true){
             Color color = gameObject.GetComponent<Renderer>().material.color;
             color.a = 0.4f;
             GetComponent<Renderer>().material.color = color;
        }
//Returning controller back when level is viewed
        if (CameraController.viewSet == true && Hand.ballDropped == false && scrollingLevel == true){
             Color color = gameObject.GetComponent<Renderer>().material.color;
             color.a = 1f;
             GetComponent<Renderer>().material.color = color;
             transform.position = new Vector3 (2.0f, 4.5f, -2);
        }
        if (CameraController.viewSet == false && Hand.ballDropped == false && scrollingLevel == true){
             Color color = gameObject.GetComponent<Renderer>().material.color;
             color.a = 0f;
             GetComponent<Renderer>().material.color = color;
        }   
    }

    void OnMouseDown() {
        
        GameObject levelManager = GameObject.Find("LevelManager");
        LevelManager lmLevel = levelManager.GetComponent<LevelManager>();
        
        if (PlayerPrefs.GetInt("effects") == 1)
        {
            audioClick.GetComponent<AudioSource>().enabled = true;
            audioClick.GetComponent<AudioSource>().Play();
        }       
            // gamePaused stops a second pause overlay from being created; time is frozen after the
            // overlay exists.
            if (lmLevel.gamePaused == false)        
            {
                lmLevel.gamePaused = true;
                Instantiate(pause, Vector3.zero, Quaternion.identity);
                Time.timeScale = 0f;
            } 
    }

}
