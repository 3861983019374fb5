using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI; //escaping

public class Company : MonoBehaviour {




    void Awake(){
        // Sound is set on every launch; later settings may change it.
        PlayerPrefs.SetInt ("sound",1); // force sound so it works all the time, on and off button will overide it
        AudioListener.pause = false;
    }

    // Use this for initialization
    void Start () {
        StartCoroutine(LogoWait());
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnClicked(Image button){
        if (button.name == "Company"){
            SceneManager.LoadScene ("UI02 Game Title");
        }
    }

    IEnumerator LogoWait() {
        // Uses real time so the logo wait still works if timeScale was left at 0.
        yield return new WaitForSecondsRealtime (1);
        SceneManager.LoadScene ("UI02 Game Title");
    }


}
