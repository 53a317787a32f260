/*
 * Keeps the score and a combo that InputManager raises on each hit and resets on each miss, and
 * grants a life at every fifteenth combo step.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {
    public int score;
    public LifeManager lifeManager;
    public int scoreMult = 1;
    public int combo = 1;
    // Use this for initialization
    void Start () {
        lifeManager = GameObject.Find("Lives").GetComponent<LifeManager>();
        gameObject.GetComponent<TextMesh>().text = "score: " + score;
    }
    public void incScore(){
        // Points use the combo before it grows: the first hit gives +25 (combo 1 to 2), the second
        // +50, the third +75.
        score += 25*combo;
        ++combo;
        gameObject.GetComponent<TextMesh>().text = (
            "score: " + score + " (x" + combo + ")"
        ); 
        if (combo % 15 == 0){
            lifeManager.incLives();
        }
    }
    public void dimScore(){
        combo = 1;
        // A miss costs 25 but never goes below zero: 30 becomes 5, 20 becomes 0.
        if (score > 25){
            score -= 25;
        }
        else{
            score = 0;
        }
        gameObject.GetComponent<TextMesh>().text = "score: " + score;
    }
    public void incCombo(){
        ++combo;
    }
    // Update is called once per frame
    void Update () {
        
    }
}
