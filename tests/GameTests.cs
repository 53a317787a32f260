/*
 * Drives the game through Engine.Step. Boot registers the scenes, requests a load and steps once,
 * so the load runs at the end of that frame and Start waits for the next frame. Step gives its key
 * only on the first of its frames, and every frame lasts a fixed 0.02 s, so 50 frames make one
 * second. The tests share Engine's static state, and a scene load clears only the objects and
 * coroutines left by the previous test. Checks find objects by name and find words by the "Text"
 * tag their clones carry.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Each test builds the scenes with example/'s own code and steps frames as the host does.
public class GameTests {
    static void Boot(string scene) {
        Scenes.Register();
        // Reset because an earlier test may have quit, and a scene load does not clear this flag.
        Engine.quit = false;
        SceneManager.LoadScene(scene);
        Step(1);
    }
    static void Step(int frames, KeyCode key = KeyCode.None) {
        for (int i = 0; i < frames; i++) {
            Engine.Step(0.02f, i == 0 ? key : KeyCode.None);
        }
    }
    static void Type(string keys) {
        foreach (char c in keys) {
            // Each character is its own key code, so '\r' is Return (13) and ' ' is Space (32).
            Step(1, (KeyCode)c);
        }
    }
    static GameObject[] Words() {
        return GameObject.FindGameObjectsWithTag("Text");
    }
    static T Get<T>(string name) where T : Component {
        return GameObject.Find(name).GetComponent<T>();
    }
    static int Count(string word) {
        return Words().Count(w => w.GetComponent<TextMesh>().text == word);
    }

    [Fact]
    public void MenuPlayLoadsMainAndExitQuits() {
        Boot("menu");
        Step(1, (KeyCode)'p');
        Assert.Equal("main", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("Lives"));
        Boot("menu");
        Step(1, (KeyCode)'e');
        Assert.True(Engine.quit);
    }

    [Fact]
    public void RoundOneSpawnsTenListWordsPushedRightBesideOthers() {
        Boot("main");
        TextGenerator generator = Get<TextGenerator>("TextGenerator");
        while (Words().Length == 0) {
            Step(1);
        }
        Assert.Equal(9f, Words()[0].transform.position.x);
        // Words on every row, so each later word is spawned beside one.
        List<GameObject> rows = Enumerable.Range(0, 30).Select(i => Object.Instantiate(
            generator.textClone, new Vector3(0f, -4.2f + 0.3f * i, 0f), Quaternion.identity)).ToList();
        Step(60);
        List<GameObject> spawned = Words().Except(rows).ToList();
        string[] lines = generator.text.text.Split('\n');
        Assert.Equal(10, spawned.Count);
        Assert.All(spawned, w => Assert.Equal("Text(Clone)", w.name));
        // Lines split on '\n' keep a trailing '\r', so each word is looked for with one appended.
        Assert.All(spawned, w => Assert.Contains(w.GetComponent<TextMesh>().text + "\r", lines));
        Assert.All(spawned.Skip(1), w => Assert.True(w.transform.position.x > 9f));
    }

    [Fact]
    public void WordsDriftLeftAndSpeedUpOnceFromRoundTwo() {
        Boot("main");
        Step(60);
        GameObject word = Words()[0];
        float x = word.transform.position.x;
        Step(25);
        Assert.True(word.transform.position.x < x);
        TextController controller = word.GetComponent<TextController>();
        Assert.Equal(0, controller.speedMultiplier);
        Get<TextGenerator>("TextGenerator").roundCounter = 3;
        Step(5);
        Assert.Equal(2, controller.speedMultiplier);
    }

    [Fact]
    public void TypedWordsScoreWithComboAndMissesCost() {
        Boot("main");
        Step(60);
        // A miss at score 0 leaves the score at 0.
        Type("zzzz\r");
        Assert.Equal("score: 0", Get<TextMesh>("Score").text);
        string word = Words()[0].GetComponent<TextMesh>().text;
        int count = Count(word);
        Type(word + "\r");
        // The score runs 0, then 25 with combo 2, then 75 with combo 3; a miss takes 25 off, down
        // to 50, and resets the combo to 1. A space submits as Return does and empties the field.
        Assert.Equal("score: 25 (x2)", Get<TextMesh>("Score").text);
        Assert.Equal(count - 1, Count(word));
        word = Words()[0].GetComponent<TextMesh>().text;
        count = Count(word);
        Type(word + " ");
        Assert.Equal("score: 75 (x3)", Get<TextMesh>("Score").text);
        Assert.Equal(count - 1, Count(word));
        Assert.Equal("", Get<UnityEngine.UI.InputField>("InputField").text);
        Type("zzzz ");
        Assert.Equal("score: 50", Get<TextMesh>("Score").text);
        Assert.Equal(1, Get<ScoreManager>("Score").combo);
    }

    [Fact]
    public void ComboFifteenAddsALife() {
        Boot("main");
        // A second frame so that the behaviours' Start methods have run.
        Step(1);
        ScoreManager score = Get<ScoreManager>("Score");
        // Thirteen hits leave lives at 3; the fourteenth adds one, and the label shows it only
        // after one more frame.
        for (int i = 0; i < 13; i++) {
            score.incScore();
        }
        Assert.Equal(3, Get<LifeManager>("Lives").lives);
        score.incScore();
        Step(1);
        Assert.Equal("lives: 4", Get<TextMesh>("Lives").text);
    }

    [Fact]
    public void WordAtLeftEdgeIsDestroyedAndTakesALife() {
        Boot("main");
        Step(60);
        GameObject word = Words()[0];
        word.transform.position = new Vector3(-10f, 0f, 0f);
        // Two frames: the word leaves at the end of a Step, and lives drop from 3 to 2.
        Step(2);
        Assert.DoesNotContain(word, Words());
        Assert.Equal("lives: 2", Get<TextMesh>("Lives").text);
    }

    [Fact]
    public void ZeroLivesStopsWordsAndOffersRestartOrQuit() {
        Boot("main");
        Step(60);
        LifeManager lives = Get<LifeManager>("Lives");
        Step(1, KeyCode.R);
        // R before game over does not reload the scene, since the same LifeManager is still there.
        Assert.Same(lives, Get<LifeManager>("Lives"));
        foreach (GameObject word in Words().Take(4)) {
            word.transform.position = new Vector3(-11f, 0f, 0f);
        }
        Step(2);
        Assert.Equal(0, lives.lives);
        Assert.NotNull(GameObject.Find("gameOver(Clone)"));
        Assert.Null(GameObject.Find("restart(Clone)"));
        float[] xs = Words().Select(w => w.transform.position.x).ToArray();
        Step(30);
        // Word positions are unchanged after 30 more frames, so words stop at zero lives; the
        // restart prompt appears only after a delay.
        Assert.Equal(xs, Words().Select(w => w.transform.position.x));
        Assert.NotNull(GameObject.Find("restart(Clone)"));
        Step(1, KeyCode.Q);
        // Q sets Engine.quit, but Step still runs, so the following R reloads main with 3 lives.
        Assert.True(Engine.quit);
        Step(2, KeyCode.R);
        Assert.Equal("lives: 3", Get<TextMesh>("Lives").text);
        Assert.Null(GameObject.Find("gameOver(Clone)"));
    }

    [Fact]
    public void ClearedRoundAnnouncesNextWithTwoMoreWords() {
        Boot("main");
        Step(60);
        foreach (GameObject word in Words()) {
            Object.Destroy(word);
        }
        Step(2);
        Assert.Equal("round 1 complete", Get<TextMesh>("RoundText").text);
        // Round messages change every 55 frames, which is 1.1 s.
        Step(55);
        Assert.Equal("round 2 start", Get<TextMesh>("RoundText").text);
        Step(55);
        Assert.Equal("", Get<TextMesh>("RoundText").text);
        Assert.Equal("round: 2", Get<TextMesh>("Round").text);
        Step(80);
        // Round 2 spawns 12 words, against round 1's 10.
        Assert.Equal(12, Words().Length);
    }
}
