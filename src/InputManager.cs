/*
 * Reads typed words from the attached InputField and, on Space or Return, matches them against the
 * moving words tagged Text. A match destroys the first equal word and calls ScoreManager.incScore,
 * while no match calls dimScore. Either way the field is then cleared for the next word.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class InputManager : MonoBehaviour {

    public GameObject[] objs;
    public ScoreManager scoreManager;
    public LifeManager lifeManager;
    public string word;
    public bool wordFound;

    void Start() {
        gameObject.GetComponent<InputField>().Select();
        lifeManager = GameObject.Find("Lives").GetComponent<LifeManager>();
        scoreManager = GameObject.Find("Score").GetComponent<ScoreManager>();
    }
    void Update() {
        // Selected again every frame so that typing keeps going to this field.
        gameObject.GetComponent<InputField>().Select();
        word = gameObject.GetComponent<InputField>().text.ToLower();
        if (Input.GetKeyDown(KeyCode.Space)) {
            wordFound = false;
            // Drops the final character so that a trailing space typed with the key does not spoil
            // the comparison, while the Return path below compares the text as it stands.
            word = word.Substring(0, word.Length - 1);
            objs = GameObject.FindGameObjectsWithTag("Text");
            foreach (GameObject obj in objs) {
                if (obj.GetComponent<TextMesh>().text == word) {
                    wordFound = true;
                    Destroy(obj);
                    scoreManager.incScore();
                    // Stops at the first equal word, so with duplicates on screen only one is
                    // removed per submit.
                    break;
                }
            }
            if (!wordFound){
                scoreManager.dimScore();
            }
            gameObject.GetComponent<InputField>().text = string.Empty;
        }
        if (Input.GetKeyDown(KeyCode.Return)) {
            wordFound = false;
            objs = GameObject.FindGameObjectsWithTag("Text");
            foreach (GameObject obj in objs) {
                if (obj.GetComponent<TextMesh>().text == word) {
                    wordFound = true;
                    Destroy(obj);
                    scoreManager.incScore();
                    break;
                }
            }
            if (!wordFound){
                scoreManager.dimScore();
            }
            gameObject.GetComponent<InputField>().text = string.Empty;
            gameObject.GetComponent<InputField>().ActivateInputField();
            gameObject.GetComponent<InputField>().Select();
        }
    }
}
