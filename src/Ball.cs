using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Ball : MonoBehaviour {

//Level complete
    public GameObject UILevelComplete;

    //Images
    public Sprite handHold;

    private int tries = 0;

    public GameObject skipGear;
    private bool levelCompleted = false;
    private bool displaySkipGear = false;

//Random color
    //image for switch colors
    public Sprite ball01;
    public Sprite ball02;
    public Sprite ball03;
    public Sprite ball04;
    public Sprite ball05;
    private int ballColor;

//repositioning
    private float ballPositionX;
    private float ballPositionY;
    private float ballPositionZ;
 
//idle ball
    private Rigidbody2D ballRigidbody2D;
    private int idleCounter = 0;

//Sounds - done toggle
    public GameObject audioWon;
    public GameObject audioLost;

//Collision sounds
    public AudioClip sound01;
    public AudioClip sound02;
    public AudioClip sound03;
    public AudioClip sound04;
    public AudioClip sound05;
    public AudioClip sound06;
    public AudioClip sound07;
    private int hitSoundID;



    //Randomize ball color from pre-selected image
    void Awake(){
        // The int overload excludes the upper bound, so this yields 1 to 5, one value per sprite
        // case.
        ballColor = Random.Range(1,6); // included 1 and 5
        switch (ballColor)
        {
            case 1:
                gameObject.GetComponent<SpriteRenderer> ().sprite = ball01;
                break;
            case 2:
                gameObject.GetComponent<SpriteRenderer> ().sprite = ball02;
                break;
            case 3:
                gameObject.GetComponent<SpriteRenderer> ().sprite = ball03;
                break;
            case 4:
                gameObject.GetComponent<SpriteRenderer> ().sprite = ball04;
                break;
            case 5:
                gameObject.GetComponent<SpriteRenderer> ().sprite = ball05;
                break;
        }
//Restarting position
        ballPositionX = transform.position.x;
        ballPositionY = transform.position.y;
        ballPositionZ = transform.position.z;
    }

    // Use this for initialization
    void Start () {
        idleCounter = 0;
        
	}
	
	// Update is called once per frame
	void Update () {
        if (displaySkipGear == true){
            // Spawned in Update from a flag, because the flag is set inside the reset path and
            // only one gear should appear per set.
            Instantiate(skipGear, new Vector3(1.75f, 2.85f, -2f), Quaternion.identity);
            displaySkipGear = false;
        }
//Idle ball restarting
        ballRigidbody2D = GetComponent<Rigidbody2D> ();
        if (Hand.ballDropped == true){
            if ((ballRigidbody2D.velocity.x != 0) || (ballRigidbody2D.velocity.y != 0)){
                idleCounter = 0;    //a moving ball is not idle
            }
            if (ballRigidbody2D.velocity.x == 0){
                if (ballRigidbody2D.velocity.y == 0){
                    idleCounter++;
                    // After more than 100 still frames in a row, the drop is treated
                    // as failed and the same reset as leaving the screen runs.
                    if (idleCounter > 100){
                        idleCounter = 0;
                        OnBecameInvisible();
                    }
                }
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col){

        if (col.gameObject.name == "Receiver Right" && levelCompleted == false){

//Play solved level sound
            levelCompleted = true;
            if (PlayerPrefs.GetInt("effects") == 1)
            {
                audioWon.GetComponent<AudioSource>().enabled = true;
                audioWon.GetComponent<AudioSource>().Play();
            }
            
//Unsolved level - increment level counter
            if (GameManager.solvedLevel == false){ //checking from GameManager because of level complete
                PlayerPrefs.SetInt ("totalSolvedLevels", PlayerPrefs.GetInt ("totalSolvedLevels") + 1);//for game center rewards, all solved levels
                GameCenter.reportScore = true;
            }

//Display UI level complete       
        Invoke ("LoadLevelComplete", 1f);
        }

    }

    void OnCollisionEnter2D(Collision2D col){
        if (col.gameObject.tag == "Parts" && (levelCompleted == false)){
            if (PlayerPrefs.GetInt("effects") == 1)
            {
                // Upper bound is exclusive, so this gives 1 to 7, matching the seven clips.
                hitSoundID = Random.Range(1,8);
                switch (hitSoundID)
                {
                    case 1:
                        AudioSource.PlayClipAtPoint(sound01,transform.position,1f);
                        break;
                    case 2:
                        AudioSource.PlayClipAtPoint(sound02,transform.position,1f);
                        break;
                    case 3:
                        AudioSource.PlayClipAtPoint(sound03,transform.position,1f);
                        break;
                    case 4:
                        AudioSource.PlayClipAtPoint(sound04,transform.position,1f);
                        break;
                    case 5:
                        AudioSource.PlayClipAtPoint(sound05,transform.position,1f);
                        break;
                    case 6:
                        AudioSource.PlayClipAtPoint(sound06,transform.position,1f);
                        break;
                    case 7:
                        AudioSource.PlayClipAtPoint(sound07,transform.position,1f);
                        break;
                }
            }
        }
    }

    void LoadLevelComplete(){
        Hand.ballDropped = false;
        // TL holds the total level count, so this branch is every level except the last one.
        if (PlayerPrefs.GetInt("CurrentLevel") != PlayerPrefs.GetInt("TL")){
            SceneManager.LoadScene ("UI04 Level Complete");
        }
        else{
            // The last level has no Level Complete screen, so it is marked solved (2) here
            // directly before returning to the grid.
            PlayerPrefs.SetInt(PlayerPrefs.GetInt("CurrentLevel").ToString(),2);//escaping 129 added last
            SceneManager.LoadScene ("UI03 Levels");
        }
    }


    /// <summary>
    /// Also called from Update for an idle ball, not only by Unity when the renderer leaves the
    /// view.
    /// </summary>
    void OnBecameInvisible(){
        // Unity also fires this for camera moves before a drop; only a dropped ball is reset.
        if (Hand.ballDropped == true){ //filtering camera effect

//Restarting the level with repositioned ball

            //Turning off the gravity
            GetComponent<Rigidbody2D>().gravityScale = 0f;
            GetComponent<Rigidbody2D>().velocity = Vector3.zero;
            GetComponent<Rigidbody2D>().angularVelocity = 0f;

            //Returning the ball back to the position
            transform.position = new Vector3(ballPositionX, ballPositionY, ballPositionZ);

//Play looser sound
            if ((levelCompleted == false) && (PlayerPrefs.GetInt("effects") == 1))
            {
                audioLost.GetComponent<AudioSource>().enabled = true;
                audioLost.GetComponent<AudioSource>().Play();
            }

//Skip reward
            if (LevelManager.skipable == true){   //if there is a next level && current level was not solved && next level was not unlocked
                // tries counts failures in this scene, so the skip gear is offered after the first
                // failure only.
                tries++;
                if ((tries == 1) && (Application.internetReachability != NetworkReachability.NotReachable)){  //only one try is ok //escaping net reach
                    displaySkipGear = true;
                }
            }

//Laydown hand animation
            GameObject hand = GameObject.Find("Hand");
            hand.GetComponent<SpriteRenderer>().sprite = handHold;
            Hand.ballDropped = false; //turn off click animation, no hand left, let or right
            // The half second delay lets the ball settle back before the camera scroll runs again.
            Invoke("ResetCameraVariable", .5f);
        }
    }

    void ResetCameraVariable(){
        CameraController.viewSet = false;
    }
}
