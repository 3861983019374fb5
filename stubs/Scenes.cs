// Stand-in for the game's scene files: builds, by scene name, the objects that the scripts look up by
// name or tag or are handed through public fields. Any other scene loads empty.
using System;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine {

static class Scenes {

    internal static void Build (string scene) {
        switch (scene) {
        case "UI01 Company":
            GameObject company = new GameObject ("Company");
            Add<Image> (company);
            Add<Company> (company);
            // Before the music, so that the first run's music setting is saved when the music starts.
            Add<GameManager> (new GameObject ("GameManager")).totalLevels = 129;
            GameObject music = new GameObject ("BackgroundMusic");
            Add<AudioSource> (music);
            Add<DontDestroyObject> (music);
            break;
        case "UI02 Game Title":
            Add<Camera> (Place ("Main Camera", 0, 0, -10));
            Add<Background> (new GameObject ("Background"));
            break;
        case "UI03 Levels":
            Add<Camera> (Place ("Main Camera", 0, 0, -10));
            Levels levels = Add<Levels> (new GameObject ("Levels"));
            levels.bulb = Prefab ("Bulb");
            Add<SpriteRenderer> (levels.bulb);
            Bulb bulb = Add<Bulb> (levels.bulb);
            bulb.BGLayer = Prefab ("BG Layer");
            bulb.audioClick = Sound ("Audio Click");
            levels.levelNumber = Prefab ("Level Number");
            levels.levelNumber.tag = "LevelNumber";
            Add<LevelNumber> (levels.levelNumber);
            break;
        default:
            // Unity does not load a scene that is missing from the build and logs an error
            // instead; here any name that is neither listed nor a number still clears the old
            // scene and builds nothing.
            if (!int.TryParse (scene, out _)) break;
            GameObject ball = Place ("Ball", 0, 3, 0);
            Add<SpriteRenderer> (ball);
            Add<Rigidbody2D> (ball).gravityScale = 0f;
            Ball ballScript = Add<Ball> (ball);
            ballScript.skipGear = Prefab ("Skip Gear");
            ballScript.audioWon = Sound ("Audio Won");
            ballScript.audioLost = Sound ("Audio Lost");
            GameObject cameraLevel = Place ("Camera Level", 0, 0, -10);
            Add<Camera> (cameraLevel);
            CameraController cameraController = Add<CameraController> (cameraLevel);
            cameraController.ball = ball;
            cameraController.dragSpeed = 2f;
            LevelManager levelManager = Add<LevelManager> (new GameObject ("LevelManager"));
            levelManager.audioClick = Sound ("Audio Click");
            foreach (string name in new[] { "BG", "BG (1)", "BG (2)", "BG (3)" }) {
                Add<SpriteRenderer> (new GameObject (name)).sprite = new Sprite { name = "scene background" };
            }
            GameObject hand = Place ("Hand", 0, 3.5f, 0);
            Add<SpriteRenderer> (hand);
            Hand handScript = Add<Hand> (hand);
            handScript.text = new GameObject ("Help Text");
            Add<Text> (handScript.text).text = "Tap the hand to drop the ball";
            GameObject pauseButton = Place ("Pause Button", 2.0f, 4.5f, -2);
            Add<SpriteRenderer> (pauseButton);
            Controller controller = Add<Controller> (pauseButton);
            controller.pause = Prefab ("Pause");
            controller.audioClick = levelManager.audioClick;
            Add<Collider2D> (Place ("Receiver Right", 0, -4, 0));
            Add<Collider2D> (Place ("Part", 0, 0, 0)).gameObject.tag = "Parts";
            Add<GameCenter> (new GameObject ("GameCenter"));
            break;
        }
    }

    // Fills each empty sprite, clip and skin field with a blank placeholder named after the field.
    static T Add<T> (GameObject o) where T : Component, new () {
        T component = o.AddComponent<T> ();
        foreach (FieldInfo field in typeof (T).GetFields ()) {
            if (field.FieldType == typeof (Sprite) || field.FieldType == typeof (AudioClip) || field.FieldType == typeof (GUISkin)) {
                // Unity would fill these fields with the assets set in the scene; here each gets a
                // blank object named after the field, which is the name the tests read back.
                Object placeholder = (Object)Activator.CreateInstance (field.FieldType);
                placeholder.name = field.Name;
                field.SetValue (component, placeholder);
            }
        }
        return component;
    }

    static GameObject Place (string name, float x, float y, float z) {
        GameObject o = new GameObject (name);
        o.transform.position = new Vector3 (x, y, z);
        return o;
    }

    // A prefab is kept out of the scene: it neither wakes nor runs until it is cloned.
    static GameObject Prefab (string name) {
        GameObject o = new GameObject (name);
        Engine.Remove (o);
        return o;
    }

    static GameObject Sound (string name) {
        GameObject o = new GameObject (name);
        Add<AudioSource> (o);
        return o;
    }
}
}
