using System;
using System.IO;
using System.Linq;
using PaperPlaneTools;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

// The game keeps static state, so its tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh engine and fresh saved settings, and reads what the game prints.
/// </summary>
public abstract class GameTest {
    readonly StringWriter output = new StringWriter ();

    protected GameTest () {
        Engine.Reset ();
        PlayerPrefs.DeleteAll ();
        Hand.ballDropped = false;
        GameCenter.reportScore = false;
        LevelManager.partTouched = false;
        Alert.current = null;
        Advertisement.result = ShowResult.Finished;
        Advertisement.ready = true;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Screen.width = 750;
        Console.SetOut (output);
    }

    protected string Printed { get { return output.ToString (); } }

    protected int Lines (string start) {
        return Printed.Split ('\n').Count (line => line.StartsWith (start));
    }

    protected static string Scene { get { return SceneManager.GetActiveScene ().name; } }

    protected static void Load (string scene) {
        SceneManager.LoadScene (scene);
        Engine.Frame ();
    }

    // Starts a level of 129, scrolling down to levelDeep when that is below 0, with effects on.
    protected static GameObject Level (string scene = "7", float levelDeep = 0) {
        PlayerPrefs.SetInt ("TL", 129);
        PlayerPrefs.SetInt ("effects", 1);
        Load (scene);
        LevelManager levelManager = Find<LevelManager> ("LevelManager");
        levelManager.scrollingLevel = levelDeep < 0;
        levelManager.levelDeep = levelDeep;
        Engine.Frame ();
        return GameObject.Find ("Ball");
    }

    protected static int Count (string name) {
        return GameObject.FindGameObjectsWithTag ("Untagged").Count (o => o.name == name);
    }

    // Presses the mouse for a frame, and holds it.
    protected static void Press (float x, float y) {
        Input.mousePosition = new Vector3 (x, y, 0);
        Input.down = Input.held = true;
        Engine.Frame ();
    }

    protected static T Find<T> (string name) {
        return GameObject.Find (name).GetComponent<T> ();
    }
}
