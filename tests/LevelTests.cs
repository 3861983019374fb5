/*
 * Drives level scenes through the GameTest helpers: Level() loads a level and returns its ball.
 * The tests then send the Unity messages a player or the physics would, such as mouse down on the
 * hand, trigger and collision events, and becoming invisible. They check PlayerPrefs, the static
 * flags on Hand, LevelManager, GameManager and CameraController, the active scene, and the lines
 * the engine prints. Drop and TouchReceiver set the ball up for the win and miss paths. Engine.Run
 * advances time so that delayed scene changes can be checked on both sides of their deadline.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest {

    // Taps the hand, then moves the ball as the physics would.
    static void Drop (GameObject ball) {
        GameObject.Find ("Hand").SendMessage ("OnMouseDown");
        // After the tap releases the ball, it is placed below its start with a downward speed, as
        // a fall would leave it.
        ball.transform.position = new Vector3 (1, -10, 0);
        ball.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, -5);
    }

    static void TouchReceiver (GameObject ball) {
        // Passes the collider found on the Receiver Right object as the trigger argument.
        ball.SendMessage ("OnTriggerEnter2D", Find<Collider2D> ("Receiver Right"));
    }

    [Theory]
    [InlineData (3, "bgSprite3")]
    [InlineData (7, "scene background")]
    public void LevelStartSetsTheBackgroundAndSavesTheLevel (int backgroundID, string sprite) {
        // Expected mapping: ID 3 gives bgSprite3 on all four BG renderers, and ID 7 gives the
        // sprite named scene background.
        PlayerPrefs.SetInt ("BackgoundID", backgroundID);
        Level ();
        foreach (string bg in new[] { "BG", "BG (1)", "BG (2)", "BG (3)" }) {
            Assert.Equal (sprite, Find<SpriteRenderer> (bg).sprite.name);
        }
        // Level() with no argument opens scene 7, so the level number that is saved and logged is
        // 7.
        Assert.Equal (7, PlayerPrefs.GetInt ("CurrentLevel"));
        Assert.Contains ("event: startedLevel startedLevelNumber=7 backgroundID=" + backgroundID, Printed);
    }

    [Theory]
    [InlineData ("7", 1, 0, 0, true)]
    [InlineData ("7", 2, 0, 0, false)]
    [InlineData ("7", 1, 2, 0, false)]
    [InlineData ("7", 1, 0, 1, false)]
    [InlineData ("129", 1, 0, 0, false)]
    public void SkipIsOfferedOnlyBeforeAnUnsolvedNextLevel (string scene, int state, int nextState, int gu, bool skipable) {
        // In row one, scene 7 is unsolved (1), scene 8 is unset (0) and GU is 0, so skip is
        // offered. Solving 7 (2), a nonzero state on 8, GU 1 or the last level 129 each turn it
        // off.
        PlayerPrefs.SetInt (scene, state);
        PlayerPrefs.SetInt ((int.Parse (scene) + 1).ToString (), nextState);
        PlayerPrefs.SetInt ("GU", gu);
        Level (scene);
        Assert.Equal (skipable, LevelManager.skipable);
        // solvedLevel is expected to mirror whether the scene was already stored as 2.
        Assert.Equal (state == 2, GameManager.solvedLevel);
    }

    [Fact]
    public void TapOnTheHandDropsTheBall () {
        Level ();
        // Read before the tap so the check is relative to whatever the static counter already
        // holds.
        int drops = GameManager.adBallDrops;
        GameObject.Find ("Hand").SendMessage ("OnMouseDown");
        Assert.Equal (1f, Find<Rigidbody2D> ("Ball").gravityScale);
        Assert.Equal ("handReleased", Find<SpriteRenderer> ("Hand").sprite.name);
        Assert.True (Hand.ballDropped);
        Assert.Equal (drops + 1, GameManager.adBallDrops);
        // The help text is set to a single space rather than emptied.
        Assert.Equal (" ", Find<Text> ("Help Text").text);
    }

    [Theory]
    [InlineData (1, 1)]
    [InlineData (2, 0)]
    public void ReceiverCountsAnUnsolvedLevelOnceThenShowsLevelComplete (int state, int solved) {
        PlayerPrefs.SetInt ("7", state);
        GameObject ball = Level ();
        Drop (ball);
        // Touched twice to show the win is handled once: one Audio Won line and at most one score
        // line.
        TouchReceiver (ball);
        TouchReceiver (ball);
        // At 0.9 s the scene is still 7, and by 1.1 s Level Complete has loaded, so the switch
        // falls between them.
        Engine.Run (0.9f);
        Assert.Equal (1, Lines ("play: Audio Won"));
        // State 1 (unsolved) adds one to totalSolvedLevels, while state 2 (already solved) leaves
        // it at 0.
        Assert.Equal (solved, PlayerPrefs.GetInt ("totalSolvedLevels"));
        Assert.Equal (solved, Lines ("score: totalSolvedLevels " + solved));
        Assert.Equal ("7", Scene);
        Engine.Run (0.2f);
        Assert.Equal ("UI04 Level Complete", Scene);
    }

    [Fact]
    public void LastLevelIsMarkedSolvedAndTheGridComesBack () {
        GameObject ball = Level ("129");
        Drop (ball);
        TouchReceiver (ball);
        Engine.Run (1.1f);
        // The last level, 129, is stored as solved and leads back to the level grid instead of
        // Level Complete.
        Assert.Equal (2, PlayerPrefs.GetInt ("129"));
        Assert.Equal ("UI03 Levels", Scene);
    }

    [Theory]
    [InlineData (0, NetworkReachability.ReachableViaLocalAreaNetwork, 1)]
    [InlineData (0, NetworkReachability.NotReachable, 0)]
    [InlineData (1, NetworkReachability.ReachableViaLocalAreaNetwork, 0)]
    public void MissPutsTheBallBackAndOffersASkipOnce (int gu, NetworkReachability reachability, int gears) {
        // A gear appears only when GU is 0 and the network is reachable, and only one appears
        // after two misses.
        PlayerPrefs.SetInt ("GU", gu);
        Application.internetReachability = reachability;
        GameObject ball = Level ();
        for (int miss = 1; miss <= 2; miss++) {
            Drop (ball);
            ball.SendMessage ("OnBecameInvisible");
            Rigidbody2D body = ball.GetComponent<Rigidbody2D> ();
            // Each miss resets the ball to (0, 3) with no vertical speed, gravity or spin, and
            // puts the hand back to holding.
            Assert.Equal ((0f, 3f), (ball.transform.position.x, ball.transform.position.y));
            Assert.Equal ((0f, 0f, 0f), (body.velocity.y, body.gravityScale, body.angularVelocity));
            Assert.Equal ("handHold", Find<SpriteRenderer> ("Hand").sprite.name);
            Assert.False (Hand.ballDropped);
            // The view is set only for a short window: true at 0.45 s, and false again by 0.5 s.
            Engine.Run (0.45f);
            Assert.True (CameraController.viewSet);
            Engine.Run (0.05f);
            Assert.False (CameraController.viewSet);
            Assert.Equal (miss, Lines ("play: Audio Lost"));
        }
        Assert.Equal (gears, Count ("Skip Gear(Clone)"));
    }

    [Fact]
    public void OnlyADroppedBallIsPutBackWhenOutOfViewOrStillForOver100Frames () {
        GameObject ball = Level ();
        ball.transform.position = new Vector3 (0, -10, 0);
        // Before any tap the ball is not dropped, so going out of view leaves it at y -10.
        ball.SendMessage ("OnBecameInvisible");
        Assert.Equal (-10f, ball.transform.position.y);
        GameObject.Find ("Hand").SendMessage ("OnMouseDown");
        // No velocity is given, so the dropped ball stays still. It remains dropped through 100
        // frames and is reset on the 101st.
        Engine.Run (100 * Engine.frameTime);
        Assert.True (Hand.ballDropped);
        Engine.Frame ();
        Assert.False (Hand.ballDropped);
        Assert.Equal (3f, ball.transform.position.y);
    }

    [Theory]
    [InlineData (1, 50)]
    [InlineData (0, 0)]
    public void PartHitsPlayOneOfSevenClipsWhenEffectsAreOn (int effects, int sounds) {
        GameObject ball = Level ();
        // Effects is changed after the level loads, so the result depends on the setting at hit
        // time. 50 hits give 50 plays spread over sound01 to sound07, or none.
        PlayerPrefs.SetInt ("effects", effects);
        for (int hit = 0; hit < 50; hit++) {
            ball.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = GameObject.Find ("Part") });
        }
        Assert.Equal (sounds, Enumerable.Range (1, 7).Sum (clip => Lines ("play: sound0" + clip)));
    }

    [Fact]
    public void BallTakesOneOfItsFiveColours () {
        // Loaded 30 times so that many picks of the colour are checked, not just one.
        for (int load = 0; load < 30; load++) {
            Level ();
            Assert.Contains (Find<SpriteRenderer> ("Ball").sprite.name, new[] { "ball01", "ball02", "ball03", "ball04", "ball05" });
        }
    }
}
