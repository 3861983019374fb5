using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Hand : MonoBehaviour {

//Ball drop
    public static bool ballDropped = false;
    public Sprite handHold;
    public Sprite handReleased;

    public GameObject text;
    private Text helpText;

	// Use this for initialization
	void Awake () {       
        // A fixed z of -3 keeps the hand drawn above the ball and level parts.
        transform.position = new Vector3(transform.position.x, transform.position.y, -3); //in case user drops ball twice, also check for material in prefab -3
	}	

    void OnMouseDown(){
        
//Ball drop
        GameObject ball = GameObject.Find("Ball");
        // The ball waits with gravity at 0; turning it on starts the drop.
        ball.GetComponent<Rigidbody2D>().gravityScale = 1f;

        //Click animation
        GetComponent<SpriteRenderer>().sprite = handReleased;
        // Ball, CameraController and Controller all read this static flag to know a drop is in
        // progress.
        ballDropped = true;

        GameManager.adBallDrops ++;

        //fade on click label
        helpText = text.GetComponent<Text>();
        helpText.text = " ";

    }

}
