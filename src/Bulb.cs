/*
 * Runs one level bulb on the level grid. On wake it copies the current bulb index and state from
 * the Levels object and picks its sprite. A tap plays a click and, after a short delay, opens the
 * level, shows the unlock alert, or handles a locked level through a one-time replay alert, then a
 * rewarded ad. The bulb number is handed to UILevelNumber and the level name to a static field so
 * later scenes can read them.
 */
using UnityEngine;
using PaperPlaneTools;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Bulb : MonoBehaviour {

    private float height;
    private float width;
    private float ratio;

//Bulb types
    public Sprite bulb0;//unlocked
    public Sprite bulb1;//unsolved
    public Sprite bulb2;//solved
    public Sprite bulb9;//locked

    private Vector3 bulbPosition;
    public GameObject BGLayer;

    /// <summary>
    /// State codes: 0 unlocked, 1 unsolved, 2 solved, 9 locked; any other value from Levels leaves
    /// the sprite and this field as they were.
    /// </summary>
    public int bulbType;
    public int bulbNumber;
    /// <summary>
    /// Static, so the tapped locked level's name outlives the grid scene for whichever scene loads
    /// next.
    /// </summary>
    public static string levelName;

//label below bulb
    public GameObject UIlevelNumber;
    private Text levelNumberLabel;

    public GameObject audioClick;




    /// <summary>
    /// Levels.currentBulb and bulbType are read once, when this bulb wakes, so Levels must set them
    /// before each bulb is created.
    /// </summary>
    void Awake(){
        
        GameObject levels = GameObject.Find("Levels");
        Levels levelsScript = levels.GetComponent<Levels>();
        bulbNumber = levelsScript.currentBulb;

        //Set bulb color
        if (levelsScript.bulbType == 0){
            GetComponent<SpriteRenderer>().sprite = bulb0;
            bulbType = 0;
        }
        
        else if (levelsScript.bulbType == 1){
            GetComponent<SpriteRenderer>().sprite = bulb1;
            bulbType = 1;
        }

        else if (levelsScript.bulbType == 2){
            GetComponent<SpriteRenderer>().sprite = bulb2;
            bulbType = 2;
        }

        else if (levelsScript.bulbType == 9) {
            GetComponent<SpriteRenderer>().sprite = bulb9;
            bulbType = 9;
        }

    }

	// Use this for initialization
	void Start () {

//camera size height and width calculations for different systems
        height = Camera.main.orthographicSize * 2; //2 times orthographic Size which is number of units
        // Visible width in world units: orthographicSize 5 gives height 10, and a 1080×1920 screen
        // gives 10 × 1080 / 1920 = 5.625.
        width = height * Screen.width / Screen.height;
        ratio = Camera.main.aspect;

	}

    void OnMouseDown() {

        if (PlayerPrefs.GetInt("effects") == 1)
        {
            audioClick.GetComponent<AudioSource>().enabled = true;
            audioClick.GetComponent<AudioSource>().Play();
        }
        // The 0.15 s delay lets the click sound start before BulbCheck may load another scene.
        Invoke("BulbCheck", .15f);
    }

    void BulbCheck() { 
//is locked?     
        Debug.Log("REPLAY SKIP COUNT " + PlayerPrefs.GetInt("replaySkip"));
        // Set before any scene load so the next scene can read which bulb was tapped.
        UILevelNumber.bulbNumber = bulbNumber;
        if ((bulbType == 1) || (bulbType == 2)){     //or solved
            // Loads the scene named like this GameObject, so each bulb's name must match a scene
            // in the build.
            SceneManager.LoadScene (name);
        }
        if (bulbType == 0){ 
            AlertScript.UnlockAlert ();     //unlock all levels
        }
        if (bulbType == 9){   //locked
            if (Application.internetReachability != NetworkReachability.NotReachable) { //escaping . Three times separately Application.internetReachability != NetworkReachability.NotReachable
                levelName = name;
                // A replaySkip of 0 means no locked bulb has been tapped before: the alert shows
                // once, and every later locked tap goes straight to the ad.
                if (PlayerPrefs.GetInt("replaySkip") == 0){
                    PlayerPrefs.SetInt("replaySkip", PlayerPrefs.GetInt("replaySkip") + 1);
                    ReplayLevelAlert ();
                }
                else{
                    // Covers the grid at z −4 and destroys the number labels, which are drawn with
                    // OnGUI and would otherwise appear above the cover.
                    Instantiate(BGLayer, new Vector3(0, 0, -4), transform.rotation);
                    GameObject[] levelNumbers = GameObject.FindGameObjectsWithTag("LevelNumber");
                    foreach (GameObject levelNumber in levelNumbers){
                        Destroy(levelNumber);
                    }
                    ShowRewardedAd();
                }
            }

            else {
                NoNetworkAlert ();     //please check your network settings
            }
        }    
    }


    void ReplayLevelAlert () {
        // Three buttons: watch runs the same cover-and-ad path as later taps, cancel only logs,
        // and unlock all opens the settings scene.
        var alert = new Alert ("Replay Level", "This level will be unlocked if you solve the previous level. \n" +
        "However, you can watch a reward video and replay the level at any time.")
            .SetPositiveButton ("WATCH VIDEO", () => {
                Debug.Log ("YES handler");
                Instantiate(BGLayer, new Vector3(0, 0, -4), transform.rotation);
                GameObject[] levelNumbers = GameObject.FindGameObjectsWithTag("LevelNumber");
                foreach (GameObject levelNumber in levelNumbers){
                    Destroy(levelNumber);
                }
                ShowRewardedAd ();
            })
            .SetNegativeButton ("CANCEL", () => Debug.Log ("NO handler"))
            .SetNeutralButton ("UNLOCK ALL LEVELS", () => {
                Debug.Log ("THIRD handler");
                    SceneManager.LoadScene("UI05 Settings");
            });
        alert.Show ();
    }


    void NoNetworkAlert () {
        var alert = new Alert ("No Network", "Your internet seems to be down. \n" +
            "Internet connection is required to play locked level. \nPlease check your network settings.");
        alert.Show ();
    }


    void ShowRewardedAd(){     
        // If no ad is ready it is handled as a failed one, and the analytics event below is still
        // sent.
        if (Advertisement.IsReady("rewardedVideo")){
            ShowOptions options = new ShowOptions {
                resultCallback = HandleShowResult
            };
            Advertisement.Show("rewardedVideo", options);
        }
        else {
            HandleShowResult (ShowResult.Failed);
        }
        ReportRedbulbClick ();
    }

    void HandleShowResult(ShowResult result){
        switch (result)
        {
        case ShowResult.Finished:
            Debug.Log ("The ad was successfully shown.");
            // Only a finished video sets the reward; skipped or failed ones reload the grid, which
            // the video's cover had hidden.
            UILevelNumber.rewardType = 2;
            SceneManager.LoadScene ("UI06 Level Intro"); //reward replay level is 2001
            break;
        case ShowResult.Skipped:
            Debug.Log ("The ad was skipped before reaching the end.");
            SceneManager.LoadScene ("UI03 Levels");
            break;
        case ShowResult.Failed:
            Debug.LogError ("The ad failed to be shown.");
            SceneManager.LoadScene ("UI03 Levels");
            break;
            }
    }


    /// <summary>
    /// Same result as the unlocked path: loads the scene named like this bulb.
    /// </summary>
    void ReloadLevel () { //escaping name

        SceneManager.LoadScene (name);      //reload level from the bulb position
    }


    void ReportRedbulbClick(){
        string eventName = "redbulbClick";
        var parameters = new System.Collections.Generic.Dictionary<string, object> ();
        // The bulb number is sent under the event's own name as key.
        parameters.Add ("redbulbClick", bulbNumber);
        Analytics.CustomEvent (eventName, parameters);
    }

}
