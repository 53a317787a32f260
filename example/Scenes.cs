// The host's part that the Unity editor's scenes would hold: builds "menu" and "main" from the
// scripts in src/. Art is left out: every object is a TextMesh label or empty.
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
    /// <summary>
    /// Static, so words.txt is read from the assembly's embedded resources only on the first load
    /// of main and reused on restarts.
    /// </summary>
    static TextAsset words;

    public static void Register() {
        Engine.scenes["menu"] = BuildMenu;
        Engine.scenes["main"] = BuildMain;
    }

    static GameObject Label(string name, float x, float y, string text, bool prefab = false) {
        // With prefab set, the label stays out of Engine.objects, so it is neither drawn nor found
        // and serves only as a template for Instantiate.
        GameObject o = new GameObject(name, prefab);
        o.transform.position = new Vector3(x, y, 0f);
        o.AddComponent<TextMesh>().text = text;
        return o;
    }

    static void BuildMenu() {
        GameObject menu = new GameObject("Menu");
        menu.AddComponent<ButtonClick>();
        menu.AddComponent<MenuKeys>();
        Label("Play", -2f, 1f, "play (p)");
        Label("Exit", -2f, -1f, "exit (e)");
    }

    static void BuildMain() {
        if (words == null) {
            words = new TextAsset(new StreamReader(typeof(Scenes).Assembly.GetManifestResourceStream("words.txt")).ReadToEnd());
        }
        LifeManager lives = Label("Lives", -10f, 4.7f, "").AddComponent<LifeManager>();
        lives.gameOver = Label("gameOver", 0f, 0f, "game over", true);
        lives.restart = Label("restart", 0f, 0f, "press R to restart or Q to quit", true);
        Label("Score", 5f, 4.7f, "").AddComponent<ScoreManager>();
        Label("Round", -10f, -4.65f, "round: 1");

        GameObject word = Label("Text", 0f, 0f, "", true);
        // Instantiate copies the tag to every clone, which is how FindGameObjectsWithTag finds the
        // live words; the template itself is a prefab and is never found.
        word.tag = "Text";
        word.AddComponent<TextController>();
        word.AddComponent<TextDestroyer>();
        GameObject generator = new GameObject("TextGenerator");
        // The tests expect the first word at this x, 9, near the right edge of the grid.
        generator.transform.position = new Vector3(9f, 0f, 0f);
        TextGenerator textGenerator = generator.AddComponent<TextGenerator>();
        textGenerator.text = words;
        textGenerator.textClone = word;
        textGenerator.roundText = Label("RoundText", -2f, 0f, "");

        // An empty marker at x -10, the left edge of the grid; the tests show that a word moved to
        // this x is destroyed.
        new GameObject("TextDestroyer").transform.position = new Vector3(-10f, 0f, 0f);
        // Carries no TextMesh; Program.Draw shows this field's text on the prompt line instead.
        GameObject field = new GameObject("InputField");
        field.AddComponent<InputField>();
        field.AddComponent<InputManager>();
        field.AddComponent<InputFieldController>();
    }
}

// Stands in for the menu's two buttons: the keys p and e click them.
public class MenuKeys : MonoBehaviour {
    void Update() {
        // (KeyCode)'p' is 112, which matches Program.Key's lowercase mapping; ButtonClick must sit
        // on the same object, as BuildMenu arranges.
        if (Input.GetKeyDown((KeyCode)'p')) {
            GetComponent<ButtonClick>().PlayClick();
        }
        if (Input.GetKeyDown((KeyCode)'e')) {
            GetComponent<ButtonClick>().ExitClick();
        }
    }
}
