/*
 * Keeps this object alive across scene loads, and on start plays or pauses the BackgroundMusic
 * AudioSource: a music setting of 1 plays, anything else pauses.
 */
using UnityEngine;

public class DontDestroyObject : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        DontDestroyOnLoad(transform.gameObject);
    }

    // Use this for initialization
    void Start () {

        if (PlayerPrefs.GetInt("music") == 1)
        {
            GameObject backgroundMusic = GameObject.Find("BackgroundMusic");
            AudioSource audio = backgroundMusic.GetComponent<AudioSource>();
            audio.Play();
        }
        else{
            GameObject backgroundMusic = GameObject.Find("BackgroundMusic");
            AudioSource audio = backgroundMusic.GetComponent<AudioSource>();
            audio.Pause();
        }
    }
}
