/*
 * Checks the level camera, the pause button and the title background by driving time and a
 * simulated mouse. Level("7", -9) loads a level 9 units deep. The camera starts at the bottom and
 * climbs 4.5 units a second, and CameraController.viewSet is true once it reaches the top. After
 * that, drags and a falling ball move it, and the tests expect it kept between 0 and -9. Press and
 * Input.mousePosition feed drags frame by frame.
 */
using UnityEngine;
using Xunit;

public class ViewTests : GameTest {

    /// <summary>
    /// Looked up on each read so it follows the camera of the scene loaded in the current test.
    /// </summary>
    static Transform Camera { get { return GameObject.Find ("Camera Level").transform; } }

    // A scrolling level 9 units deep, once its view is set.
    static void ScrolledIn () {
        Level ("7", -9);
        // 2.1 s covers the 2 s climb from -9 to 0 at 4.5 units a second.
        Engine.Run (2.1f);
    }

    [Fact]
    public void ScrollingLevelStartsAtItsDepthAndScrollsUpToTheTop () {
        Level ("7", -9);
        // One frame has already run at load, giving -9 + 4.5 × frameTime. A second later the
        // camera is at -9 + 4.5 = -4.5, plus that frame.
        Assert.Equal (-9f + 4.5f * Engine.frameTime, Camera.position.y);
        Engine.Run (1f);
        Assert.Equal (-4.5f + 4.5f * Engine.frameTime, Camera.position.y);
        Assert.False (CameraController.viewSet);
        Engine.Run (1f);
        // viewSet turns true between 1 s and 2 s, when the climb ends.
        Assert.True (CameraController.viewSet);
        Engine.Run (0.5f);
        Assert.Equal (0f, Camera.position.y);
    }

    [Theory]
    [InlineData (false, false, -1f)]
    [InlineData (true, false, 0f)]
    [InlineData (false, true, 0f)]
    public void DragUpMovesTheViewDownWhileNoPartOrDropIsOn (bool partTouched, bool dropped, float y) {
        ScrolledIn ();
        // A touched part or a dropped ball each block the drag, leaving the camera at 0.
        LevelManager.partTouched = partTouched;
        Hand.ballDropped = dropped;
        Press (0, 100);
        // Moving the pointer up by half the screen height from the press is expected to move the
        // camera to -1.
        Input.mousePosition = new Vector3 (0, 100 + Screen.height / 2f, 0);
        Engine.Frame ();
        Assert.Equal (y, Camera.position.y);
    }

    [Fact]
    public void ViewStaysBetweenTheTopAndTheLevelDepth () {
        ScrolledIn ();
        Press (0, 500);
        Input.mousePosition = new Vector3 (0, 1000, 0);
        // Dragging far up for half a second stops at the depth -9, and dragging far down stops at
        // the top, 0.
        Engine.Run (0.5f);
        Assert.Equal (-9f, Camera.position.y);
        Input.mousePosition = new Vector3 (0, 0, 0);
        Engine.Run (0.5f);
        Assert.Equal (0f, Camera.position.y);
    }

    [Fact]
    public void ViewFollowsAFallingBallDownToTheLevelDepth () {
        ScrolledIn ();
        GameObject.Find ("Hand").SendMessage ("OnMouseDown");
        GameObject ball = GameObject.Find ("Ball");
        ball.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, -5);
        ball.transform.position = new Vector3 (0, -4, 0);
        Engine.Frame ();
        // The camera takes the ball's y of -4 in one frame, but stops at -9 when the ball falls to
        // -12.
        Assert.Equal (-4f, Camera.position.y);
        ball.transform.position = new Vector3 (0, -12, 0);
        Engine.Run (0.1f);
        Assert.Equal (-9f, Camera.position.y);
    }

    [Theory]
    [InlineData (1, 2)]
    [InlineData (0, 0)]
    public void PauseTapMakesOneOverlayAndFreezesTime (int effects, int clicks) {
        Level ();
        PlayerPrefs.SetInt ("effects", effects);
        GameObject.Find ("Pause Button").SendMessage ("OnMouseDown");
        GameObject.Find ("Pause Button").SendMessage ("OnMouseDown");
        // With effects 1 both taps play a click but only one overlay is made; with effects 0 no
        // click plays.
        Assert.Equal (clicks, Lines ("play: Audio Click"));
        Assert.Equal (1, Count ("Pause(Clone)"));
        // Pause is expected to freeze time by setting the time scale to 0.
        Assert.Equal (0f, Time.timeScale);
    }

    [Fact]
    public void PauseButtonRidesWithTheCameraAndFadesOnScrollingLevels () {
        Level ("7", -9);
        Transform button = GameObject.Find ("Pause Button").transform;
        Material material = button.GetComponent<Renderer> ().material;
        Assert.Same (Camera, button.parent);
        // The button is hidden (alpha 0) while the camera scrolls in, fully shown once the view is
        // set, and at 0.4 after the ball is dropped.
        Assert.Equal (0f, material.color.a);
        Engine.Run (2.1f);
        Assert.Equal (1f, material.color.a);
        // The position is in world space and is expected at (2, 4.5, -2) once the camera is at the
        // top.
        Assert.Equal ((2f, 4.5f, -2f), (button.position.x, button.position.y, button.position.z));
        GameObject.Find ("Hand").SendMessage ("OnMouseDown");
        Engine.Frame ();
        Assert.Equal (0.4f, material.color.a);
    }

    [Fact]
    public void BackgroundDragMovesInXAndZAndGrowsWhileHeld () {
        Load ("UI02 Game Title");
        Transform background = GameObject.Find ("Background").transform;
        Press (100, 100);
        Input.mousePosition = new Vector3 (100 + Screen.width / 2f, 100 + Screen.height / 4f, 0);
        Engine.Frame ();
        // A move of half the width and a quarter of the height gives x 1 and z 0.5. The vertical
        // drag drives z, and y stays 0.
        Assert.Equal ((1f, 0f, 0.5f), (background.position.x, background.position.y, background.position.z));
        Engine.Frame ();
        // With the pointer unchanged, the same step is added again on each held frame and stops
        // once the press is released.
        Assert.Equal ((2f, 0f, 1f), (background.position.x, background.position.y, background.position.z));
        Input.held = false;
        Engine.Frame ();
        Assert.Equal (2f, background.position.x);
    }
}
