/*
 * Checks the level grid built from saved level states. It tests that each level gets a bulb of its
 * state and a number label, and that tapping a bulb loads its level. It also tests what grey and
 * locked bulbs offer through alerts, the rewarded video and the network check. Each test saves the
 * states with Grid, taps bulbs through OnMouseDown, and reads the printed output, the active scene
 * and the static fields left behind. A pressed alert button only asks for a scene, so a frame must
 * follow before the scene is checked.
 */
using System.Linq;
using PaperPlaneTools;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LevelGridTests : GameTest {

    // Saves one state a level, then shows the grid.
    static void Grid (params int[] states) {
        PlayerPrefs.SetInt ("TL", states.Length);
        PlayerPrefs.SetInt ("effects", 1);
        for (int level = 1; level <= states.Length; level++) {
            PlayerPrefs.SetInt (level.ToString (), states[level - 1]);
        }
        Load ("UI03 Levels");
        // The load happens only at the end of Load's frame. The first of these two frames runs
        // Levels.Start, which clones the bulbs, and their own Start runs in the second, since a
        // frame starts only behaviours that existed when it began.
        Engine.Run (2 * Engine.frameTime);
    }

    static void Tap (string bulb) {
        GameObject.Find (bulb).SendMessage ("OnMouseDown");
        Engine.Run (0.2f);
    }

    /// <summary>
    /// Integer division: 750 / 18 = 41 and 1000 / 26 = 38, so the label font follows the screen
    /// width.
    /// </summary>
    [Theory]
    [InlineData (750, 750 / 18)]
    [InlineData (1000, 1000 / 26)]
    public void EachLevelHasABulbOfItsStateWithItsNumber (int screenWidth, int fontSize) {
        Screen.width = screenWidth;
        Grid (1, 2, 0, 9);
        // Scenes names each blank sprite after its field, so the names show which of Bulb's
        // sprites each state chose: states 1, 2, 0 and 9 give bulb1, bulb2, bulb0 and bulb9.
        Assert.Equal (new[] { "bulb1", "bulb2", "bulb0", "bulb9" }, new[] { "1", "2", "3", "4" }.Select (level => Find<SpriteRenderer> (level).sprite.name));
        Assert.Null (GameObject.Find ("5"));
        Assert.Equal (new[] { "1", "2", "3", "4" }, GUI.drawn.Select (label => label.text));
        Assert.Equal (fontSize, GUI.skin.label.fontSize);
    }

    [Fact]
    public void SolvedBulbLoadsItsLevelAfterTheClick () {
        Grid (1, 2);
        GameObject.Find ("2").SendMessage ("OnMouseDown");
        // One frame plays the click, but the scene is still the grid; the level loads only within
        // the next 0.2 s, which is 13 frames of 1/64 s.
        Engine.Frame ();
        Assert.Contains ("play: Audio Click", Printed);
        Assert.Equal ("UI03 Levels", Scene);
        Engine.Run (0.2f);
        Assert.Equal ("2", Scene);
        Assert.Equal (2, UILevelNumber.bulbNumber);
    }

    [Theory]
    [InlineData ("UNLOCK ALL LEVELS", "UI05 Settings")]
    [InlineData ("CANCEL", "UI03 Levels")]
    public void GreyBulbOffersToUnlockAllLevels (string button, string scene) {
        Grid (0);
        Tap ("1");
        Assert.Contains ("alert: Unlock All Levels", Printed);
        Alert.Press (button);
        Engine.Frame ();
        Assert.Equal (scene, Scene);
    }

    [Fact]
    public void LockedBulbOfflineOnlyAsksForTheNetwork () {
        Grid (9);
        Application.internetReachability = NetworkReachability.NotReachable;
        Tap ("1");
        Assert.Contains ("alert: No Network", Printed);
        Assert.DoesNotContain ("ad:", Printed);
        Assert.DoesNotContain ("redbulbClick", Printed);
        Assert.Equal (0, PlayerPrefs.GetInt ("replaySkip"));
        Assert.Single (GameObject.FindGameObjectsWithTag ("LevelNumber"));
    }

    [Theory]
    [InlineData ("WATCH VIDEO", "UI06 Level Intro")]
    [InlineData ("UNLOCK ALL LEVELS", "UI05 Settings")]
    [InlineData ("CANCEL", "UI03 Levels")]
    public void FirstLockedTapExplainsTheReplay (string button, string scene) {
        Grid (9);
        Tap ("1");
        Assert.Contains ("alert: Replay Level [WATCH VIDEO] [CANCEL] [UNLOCK ALL LEVELS]", Printed);
        Assert.Equal (1, PlayerPrefs.GetInt ("replaySkip"));
        Alert.Press (button);
        bool watched = button == "WATCH VIDEO";
        Assert.Equal (watched, GameObject.Find ("BG Layer(Clone)") != null);
        // Before any frame, a watched video leaves the BG Layer cover up and every label gone; for
        // the other buttons, neither changes.
        Assert.Equal (watched, GameObject.FindGameObjectsWithTag ("LevelNumber").Length == 0);
        Assert.Equal (watched, Printed.Contains ("ad: rewardedVideo"));
        Engine.Frame ();
        Assert.Equal (scene, Scene);
    }

    [Theory]
    [InlineData (true, ShowResult.Finished, "UI06 Level Intro", 2)]
    [InlineData (true, ShowResult.Skipped, "UI03 Levels", 0)]
    [InlineData (true, ShowResult.Failed, "UI03 Levels", 0)]
    [InlineData (false, ShowResult.Finished, "UI03 Levels", 0)]
    public void LaterLockedTapsGoStraightToTheVideo (bool ready, ShowResult result, string scene, int rewardType) {
        Grid (1, 9);
        // A replaySkip of 1 marks the explanation as already given; the first locked tap sets it,
        // as FirstLockedTapExplainsTheReplay checks.
        PlayerPrefs.SetInt ("replaySkip", 1);
        Advertisement.ready = ready;
        Advertisement.result = result;
        UILevelNumber.rewardType = 0;
        Tap ("2");
        Assert.Null (Alert.current);
        Assert.Contains ("event: redbulbClick redbulbClick=2", Printed);
        Assert.Equal (scene, Scene);
        Assert.Equal (rewardType, UILevelNumber.rewardType);
        // The cover goes and the labels come back with the grid.
        Assert.Null (GameObject.Find ("BG Layer(Clone)"));
        Assert.Equal (scene == "UI03 Levels" ? 2 : 0, GameObject.FindGameObjectsWithTag ("LevelNumber").Length);
    }
}
