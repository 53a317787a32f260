/*
 * Moves one word left in discrete steps and makes those steps come faster in later rounds, while
 * setting vectorMult to zero stops it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextController : MonoBehaviour {
    public TextGenerator textGenerator;
    public int speedMultiplier;
    public bool speedInc;
    public float moveTimer = 0.5f;
    public float vectorMult = 10f;
    void Start () {
        textGenerator = GameObject.Find("TextGenerator").GetComponent<TextGenerator>();
    }
    void Update () {
        MoveText();
        // True only when roundCounter exceeds 1, and speedInc lets the raise happen once, so round
        // 3 adds 2.
        if (speedMultiplier + textGenerator.roundCounter - 1 > speedMultiplier && !speedInc){
            speedMultiplier = speedMultiplier + textGenerator.roundCounter - 1;
            speedInc = true;
        }
    }
    public void UpdateMultiplier(){
        speedMultiplier++;
    }
    void MoveText(){
        moveTimer -= Time.deltaTime;
        if (moveTimer <= 0){
            transform.Translate(vectorMult * Vector3.left * Time.deltaTime, Camera.main.transform);
            // Seconds until the next step: 0.4 at multiplier 0 and 0.3 at multiplier 2.
            moveTimer = 0.4f - (0.05f * speedMultiplier);
        }
    }
}
