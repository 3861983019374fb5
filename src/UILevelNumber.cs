using UnityEngine;

/// <summary>
/// What the Level Intro screen reads: the bulb that was tapped, and the reward type (2 after a
/// finished rewarded video).
/// </summary>
public class UILevelNumber : MonoBehaviour {

    public static int bulbNumber;
    public static int rewardType;
}
