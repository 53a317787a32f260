/*
 * Holds the life count, writes it to the Lives text every frame and ends the game once lives reach
 * zero. Game over freezes every word, shows the gameOver object and, half a second later, the
 * restart object. From then on, R reloads the current scene and Q quits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LifeManager : MonoBehaviour {
    public int lives = 3;
    public bool gameOverDisplay;
    public bool flagGO = true;
    public TextGenerator textGenerator;
    public GameObject gameOver;
    public GameObject restart;
    void Start () {
        GameObject.Find("Lives").GetComponent<TextMesh>().text = "lives: " + lives;
    }
    void Update () {
        if (gameOverDisplay && Input.GetKeyDown(KeyCode.R)){
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
        if (gameOverDisplay && Input.GetKeyDown(KeyCode.Q)){
            Application.Quit();
        }
        // flagGO is cleared inside GameOver, so it runs only once even though lives stay at zero.
        if (lives <= 0 && flagGO){
            GameOver();
        }
        GameObject.Find("Lives").GetComponent<TextMesh>().text = "lives: " + lives;
    }
    public void dimLives(){
        if (lives > 0){
            --lives;
        }
    }
    public void incLives(){
        ++lives;
    }
    public void GameOver(){
        GameObject[] objs = GameObject.FindGameObjectsWithTag("Text");
        foreach (GameObject o in objs) {
            // With vectorMult at zero, the TextController step moves the word by nothing.
            o.GetComponent<TextController>().vectorMult = 0f;
        }
        Instantiate(gameOver, new Vector3(0f, 4.7f, 0f), Quaternion.identity);
        StartCoroutine("GameOverScreen");
        gameOverDisplay = true;
        flagGO = false;
    }
    public IEnumerator GameOverScreen(){
        yield return new WaitForSeconds(.5f);
        Instantiate(restart, new Vector3(0f, -4.65f, 0f), Quaternion.identity);
    }
}
