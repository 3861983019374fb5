// The start: does the engine's and the player's part for the game's scripts. It loads the logo
// scene, runs frames, taps and touches as a player and the physics would, and prints what the game
// does on the way, from the logo to Level Complete.
using UnityEngine;
using UnityEngine.SceneManagement;

SceneManager.LoadScene ("UI01 Company");
Engine.Run (1.5f);                                  // the logo waits a second for the title
SceneManager.LoadScene ("UI03 Levels");             // the title's own buttons are not part of this code
Engine.Run (0.1f);
System.Console.WriteLine ("solved levels: " + PlayerPrefs.GetInt ("totalSolvedLevels"));
System.Console.WriteLine ("tap bulb 1");
GameObject.Find ("1").SendMessage ("OnMouseDown");
Engine.Run (0.5f);
System.Console.WriteLine ("tap the hand");
GameObject.Find ("Hand").SendMessage ("OnMouseDown");
GameObject ball = GameObject.Find ("Ball");
for (int frame = 0; frame < 32; frame++) {          // falling, as the physics would move it
    ball.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, -5);
    ball.transform.position = ball.transform.position + new Vector3 (0, -5 * Engine.frameTime, 0);
    Engine.Frame ();
}
System.Console.WriteLine ("the ball hits a part, then the receiver");
ball.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = GameObject.FindGameObjectsWithTag ("Parts")[0] });
ball.SendMessage ("OnTriggerEnter2D", GameObject.Find ("Receiver Right").GetComponent<Collider2D> ());
Engine.Run (1.5f);
System.Console.WriteLine ("solved levels: " + PlayerPrefs.GetInt ("totalSolvedLevels"));
