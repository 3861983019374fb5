using UnityEngine;

/// <summary>
/// Builds the level grid: one bulb for each level, with its number label as a child. Bulb and
/// LevelNumber read currentBulb and bulbType in Awake, so both are set before each bulb is made.
/// </summary>
public class Levels : MonoBehaviour {

    public int currentBulb;
    public int bulbType;

//Prefabs
    public GameObject bulb;
    public GameObject levelNumber;

//Grid
    public int columns = 4;
    public float bulbSpacing = 1.2f;

    // Use this for initialization
    void Start () {
        for (int level = 1; level <= PlayerPrefs.GetInt ("TL"); level++) {
            currentBulb = level;
            bulbType = PlayerPrefs.GetInt (level.ToString ());   //0 grey, 1 unsolved, 2 solved, 9 locked
            Vector3 bulbPosition = new Vector3 (((level - 1) % columns - (columns - 1) / 2f) * bulbSpacing, 3.5f - ((level - 1) / columns) * bulbSpacing, 0);
            GameObject newBulb = Instantiate (bulb, bulbPosition, Quaternion.identity);
            // Bulb loads the scene named after its object, so the bulb takes the level's scene name.
            newBulb.name = level.ToString ();
            Instantiate (levelNumber, bulbPosition, Quaternion.identity, newBulb.transform);
        }
    }
}
