using System;
using System.IO;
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
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Screen.width = 750;
        Console.SetOut (output);
    }

    protected string Printed { get { return output.ToString (); } }

    protected static string Scene { get { return SceneManager.GetActiveScene ().name; } }

    protected static void Load (string scene) {
        SceneManager.LoadScene (scene);
        Engine.Frame ();
    }

    protected static T Find<T> (string name) {
        return GameObject.Find (name).GetComponent<T> ();
    }
}
