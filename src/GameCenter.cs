using UnityEngine;

public class GameCenter : MonoBehaviour {

    // Set by Ball when an unsolved level is solved; the score is reported once, then cleared.
    public static bool reportScore = false;
    public string leaderboardID = "totalSolvedLevels";

    // Update is called once per frame
    void Update () {
        if (reportScore == true){
            reportScore = false;
            Social.ReportScore (PlayerPrefs.GetInt ("totalSolvedLevels"), leaderboardID, success => {
                Debug.Log (success ? "Score reported" : "Score not reported");
            });
        }
    }
}
