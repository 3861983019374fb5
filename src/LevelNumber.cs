/*
 * Draws a bulb's level number as an IMGUI label at the object's screen position. The number is
 * copied from Levels.currentBulb when the object wakes.
 */
using UnityEngine;

public class LevelNumber : MonoBehaviour {

    //setup the equlibrium for base resolution
    private float height;
    private float width;
    private float ratio;

    private int levelNumber;

    public GUISkin playSkin;


    void Awake(){
        height = Camera.main.orthographicSize * 2;
        width = height * Screen.width / Screen.height;
        ratio = Camera.main.aspect;

    

        GameObject levels = GameObject.Find("Levels");
        Levels levelsScript = levels.GetComponent<Levels>();
        levelNumber = levelsScript.currentBulb;
        // Fixed offset in parent space.
        transform.localPosition = new Vector3 (-0.31f, -0.7f, -1);

    }


    void OnGUI(){
        GUI.skin = playSkin;
        GUIStyle style = new GUIStyle (GUI.skin.label);
        style.alignment = TextAnchor.UpperCenter;

        // Narrow screens (aspect below 0.62, such as 9:16 = 0.5625) get larger text: a 1080-wide
        // screen gives 1080 / 18 = 60 instead of 1080 / 26 = 41.
        if (ratio < 0.62f) {
            GUI.skin.label.fontSize = Mathf.FloorToInt (Screen.width / 18);
        } else {
            GUI.skin.label.fontSize = Mathf.FloorToInt (Screen.width / 26);
        }
            
        Vector3 pos = Camera.main.WorldToScreenPoint (gameObject.transform.position);
        // The label is sized for three digits; numbers from 10 up get 20 extra pixels of width.
        Vector2 size = GUI.skin.label.CalcSize (new GUIContent ("188"));
        if (levelNumber < 10) {
            // GUI y runs from the top, so the world point's y is flipped; x is nudged left by 1%
            // of itself.
            GUI.Label (new Rect (pos.x - (pos.x / 100f), Screen.height - pos.y, size.x, size.y), levelNumber.ToString (), style);
        } else {
            GUI.Label (new Rect (pos.x - (pos.x / 100f), Screen.height - pos.y, size.x + 20, size.y), levelNumber.ToString (), style);
        }   
       
    }
}
