/*
 * Sets up each level scene. It paints the background, parses the scene name into the level number,
 * and stores it as CurrentLevel. It marks whether the level was solved and whether a skip may be
 * offered. Its statics (levelID, skipable, partTouched) and instance fields (gamePaused,
 * scrollingLevel, levelDeep) are read by Ball, CameraController and Controller.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

//Level ID
    public static int levelID = 0;
    /// <summary>
    /// Static, so it keeps the value from an earlier level when this level is the last.
    /// </summary>
    private static int nextLevelID = 0;
    private string currentLevelName;
    private string nextLevelName;

//Skip Level   
   public static bool skipable;

   //call pause

    public bool gamePaused = false;
    
    //clicking for sound
    public GameObject audioClick;

    //level scrolling
    public bool scrollingLevel = false;
    /// <summary>
    /// Lowest camera y for this level, read by CameraController.
    /// </summary>
    public float levelDeep;

    /// <summary>
    /// While true, CameraController ignores drag panning.
    /// </summary>
    public static bool partTouched;

//LAYERS
    //Background image
    private GameObject bg0;
    private GameObject bg1;
    private GameObject bg2;
    private GameObject bg3;
    private GameObject bg4;
    private GameObject bg5;
    private GameObject bg6;



/// <summary>
/// Picked by the BackgoundID setting, values 0 to 6.
/// </summary>
public Sprite bgSprite0;
public Sprite bgSprite1;
public Sprite bgSprite2;
public Sprite bgSprite3;
public Sprite bgSprite4;
public Sprite bgSprite5;
public Sprite bgSprite6;


    //Use this for initialization
    void Start() {
      
//BACKGROUND SETTING
        SetBackground();

//SAVING Level ID/Name, ADD LEVEL ID PLAYERPREF
        levelID = System.Convert.ToInt32(SceneManager.GetActiveScene().name);
        // Convert.ToInt32 throws on a non-numeric scene name, so every level scene must be named
        // by its number.
        PlayerPrefs.SetInt ("CurrentLevel",levelID);

        currentLevelName = levelID.ToString();


//FIRST RUN NEW LEVEL - when new release starts from 1001, where is no 1002/prevLevel, set firstRun = true, which will take care in solved level manager
        if (levelID < PlayerPrefs.GetInt("TL")){
            nextLevelID = levelID + 1;
            nextLevelName = nextLevelID.ToString();
        }


//CHECKING IF LEVEL WAS SOLVED
        GameManager.solvedLevel = (PlayerPrefs.GetInt(currentLevelName) == 2); //the simpliest way to set bool, eliminating if statements


//SKIP LEVEL ON FIRST FAIL
            skipable = false;
            // The first test short-circuits the rest, so the null nextLevelName of the last level
            // is never read. For example, level 5 with "5" = 1 and "6" = 9 and GU not 1 is
            // skipable; a solved level 5 or 6 is not.
            if (levelID < PlayerPrefs.GetInt("TL") && PlayerPrefs.GetInt(currentLevelName) != 2 && PlayerPrefs.GetInt(nextLevelName) != 2 && PlayerPrefs.GetInt("GU") != 1) { //three scenarios -> last level 3500/ 3019 solved /3020 solved
                skipable = true;
            }

//LEVEL IS LOADED - Disable sound from pause/show alert is DontAsk is false
        audioClick.GetComponent<AudioSource>().enabled = false;
        // Sent once per level load with the level number and background id.
        ReportStartedLevel ();
    }

    /// <summary>
    /// All four backgrounds get the same sprite. An ID outside 0–6 changes nothing. A missing BG
    /// object makes GetComponent throw.
    /// </summary>
    void SetBackground (){ 
        bg0 = GameObject.Find("BG");
        bg1 = GameObject.Find("BG (1)");
        bg2 = GameObject.Find("BG (2)");
        bg3 = GameObject.Find("BG (3)");

        

        // The key is spelled "BackgoundID" and must match wherever the setting is written.
        switch (PlayerPrefs.GetInt("BackgoundID"))
        {
        case 0:
            bg0.GetComponent<SpriteRenderer>().sprite = bgSprite0;
            bg1.GetComponent<SpriteRenderer>().sprite = bgSprite0;
            bg2.GetComponent<SpriteRenderer>().sprite = bgSprite0;
            bg3.GetComponent<SpriteRenderer>().sprite = bgSprite0;
            break;
        case 1:     
            bg0.GetComponent<SpriteRenderer>().sprite = bgSprite1;
            bg1.GetComponent<SpriteRenderer>().sprite = bgSprite1;
            bg2.GetComponent<SpriteRenderer>().sprite = bgSprite1;
            bg3.GetComponent<SpriteRenderer>().sprite = bgSprite1;
            break;
        case 2:
            bg0.GetComponent<SpriteRenderer>().sprite = bgSprite2;
            bg1.GetComponent<SpriteRenderer>().sprite = bgSprite2;
            bg2.GetComponent<SpriteRenderer>().sprite = bgSprite2;
            bg3.GetComponent<SpriteRenderer>().sprite = bgSprite2;
            break;
        case 3:     
            bg0.GetComponent<SpriteRenderer>().sprite = bgSprite3;
            bg1.GetComponent<SpriteRenderer>().sprite = bgSprite3;
            bg2.GetComponent<SpriteRenderer>().sprite = bgSprite3;
            bg3.GetComponent<SpriteRenderer>().sprite = bgSprite3;
            break;
        case 4:
            bg0.GetComponent<SpriteRenderer>().sprite = bgSprite4;
            bg1.GetComponent<SpriteRenderer>().sprite = bgSprite4;
            bg2.GetComponent<SpriteRenderer>().sprite = bgSprite4;
            bg3.GetComponent<SpriteRenderer>().sprite = bgSprite4;
            break;
        case 5:     
            bg0.GetComponent<SpriteRenderer>().sprite = bgSprite5;
            bg1.GetComponent<SpriteRenderer>().sprite = bgSprite5;
            bg2.GetComponent<SpriteRenderer>().sprite = bgSprite5;
            bg3.GetComponent<SpriteRenderer>().sprite = bgSprite5;
            break;
        case 6:     
            bg0.GetComponent<SpriteRenderer>().sprite = bgSprite6;
            bg1.GetComponent<SpriteRenderer>().sprite = bgSprite6;
            bg2.GetComponent<SpriteRenderer>().sprite = bgSprite6;
            bg3.GetComponent<SpriteRenderer>().sprite = bgSprite6;
            break;
        }



    }

    void ReportStartedLevel(){
        string eventName = "startedLevel";
        var parameters = new Dictionary<string, object> ();
        parameters.Add ("startedLevelNumber", levelID);
        parameters.Add ("backgroundID", PlayerPrefs.GetInt("BackgoundID"));
        Analytics.CustomEvent (eventName, parameters);
    }


} //public class LevelManager : MonoBehaviour
