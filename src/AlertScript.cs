using UnityEngine;
using PaperPlaneTools;
using UnityEngine.SceneManagement;

public class AlertScript : MonoBehaviour {

    // Grey levels open only when all levels are unlocked, which is offered in Settings.
    public static void UnlockAlert () {
        var alert = new Alert ("Unlock All Levels", "This level is not open yet. \n" +
            "You can unlock all levels in the settings.")
            .SetPositiveButton ("UNLOCK ALL LEVELS", () => {
                SceneManager.LoadScene ("UI05 Settings");
            })
            .SetNegativeButton ("CANCEL", () => Debug.Log ("NO handler"));
        alert.Show ();
    }
}
