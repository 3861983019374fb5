using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI; //escaping


public class GameManager : MonoBehaviour {

//Levels
    public int totalLevels;
    public static int solvedCounter = 0;
    public static int adBallDrops = 0;
    public static int adSolvedLevels = 0;
    

//Levels preferences update
    private int allLevelsUnlock = 1;  //first release -> //for debug allLevelsunlock -> 0

//Solved level checking
    public static bool solvedLevel = false;
   

    // Use this for initialization
    void Start () {
        //Set totalLevels to be accessible across the board
        PlayerPrefs.SetInt ("TL", totalLevels);

        //First run - firstRunComplete 0
        if (PlayerPrefs.GetInt("firstRunComplete") == 0){
            PlayerPrefs.SetInt ("effects", 1);
            PlayerPrefs.SetInt ("music", 1);
            PlayerPrefs.SetInt ("firstRunComplete", 1);
            PlayerPrefs.SetInt ("LevelScreen",1);
            PlayerPrefs.SetInt ("Update1.3",1); //v1.0 -> 2.0 add new tube around 40 levels which were created as grey so this is to kill loop
            PlayerPrefs.SetInt ("Update2.0",1); //aspect ratio
        }

//Update level stage to check is there new unlocked stage due to aspect ratio game dodge
        else if (PlayerPrefs.GetInt ("Update2.0") != 1){
            // Integer division drops a last block that is not full, so those levels never set a
            // stage.
            for (int stage=1; stage <= totalLevels/16; stage++) {
                bool solvedStage = true;
                for (int level = stage*16 - 15; level <= stage*16; level++) {
                    if (PlayerPrefs.GetInt (level.ToString ()) != 2) {  //easy level are 2 and not grey 0
                        solvedStage = false;
                    }
                }
                if (solvedStage == true) {
                    PlayerPrefs.SetInt ("Stage" + stage.ToString (), 1);
                }
            }
            PlayerPrefs.SetInt ("DontAsk", 0);//DontAsk on new free update
        }

//Current level - current begins with levelOne by default
        PlayerPrefs.SetInt ("CurrentLevel", 1);
 
//Starting levels
        if (PlayerPrefs.GetInt ("1") == 0) {
        PlayerPrefs.SetInt ("1", 1); //all 0, the first unlocked
        }

//Allow future odlevel grey to unlocked levels without having to slow update with jumps over levels/ top screen problem
        if (PlayerPrefs.GetInt ("Update2.0") != 1){
            // With GU set, every level saved as 0 or 9 is set to 1 so that it can be played.
            if (PlayerPrefs.GetInt("GU")==1){  //everything unlocked, force unlock back
                for (int level = 1; level <= totalLevels; level++) {
                    if (PlayerPrefs.GetInt (level.ToString ())==0 || PlayerPrefs.GetInt (level.ToString ())==9) {         // 1st Starting level, 9 Locked level 
                        PlayerPrefs.SetInt (level.ToString (), 1);
                    }
                }
                PlayerPrefs.SetInt ("Update2.0",1);
            }

            // Checked again because the GU branch may already have set Update2.0, so this step
            // runs at most once.
            if (PlayerPrefs.GetInt ("Update2.0") != 1) {  //if false, because if first if statment would change to 2, than it would come back to same level
                if (PlayerPrefs.GetInt ("128") == 2) {  //if 3500 was unlocked prior update, then last level 129 is unlocked for the testing
                    PlayerPrefs.SetInt ("129", 1);  //event though trial for onboadring was on 3501 because of we no longer need learning, it does not matter
                }
                PlayerPrefs.SetInt ("Update2.0", 1);
            }
        }

    }   //Start




}
