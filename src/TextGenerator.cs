/*
 * Turns a word list into a dictionary keyed by line index, then spawns words as clones at random
 * heights, one every 0.1 seconds, until the round's quota textCounter is used up. When the quota
 * is spent and no object named Text(Clone) remains, the NewRound coroutine shows round messages,
 * increments roundCounter, which TextController reads for speed, and raises the quota by two.
 * checkPosY and spawnPosX both read the generator's own position, which CreatePrefab moves to the
 * chosen row before calling them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TextGenerator : MonoBehaviour {
    public TextAsset text;
    public string _lines;
    public GameObject textClone;
    public GameObject roundText;
    public GameObject oldRound;
    public GameObject newRound;
    public bool roundTransition =  false;
    public float textCounter = 10f;
    public float textCounterInit = 10f; // save text count for round 1 and increment by 2 for each round
    public int roundCounter = 1;
    public float positionY;
    private float InstantiationTimer = 0.1f;
    public Bounds textBounds;
    public GameObject[] objs;
    public float targetPosY;
    public float selfPosY;
    public float targetPosX;
    public float selfPosX;
    public float counter = 1f;
    public bool flagPos;
    public Transform newTransform;
    public Dictionary<int, string> dictionary;
    public int randomKey;
    public string[] words;
	void Start () {
        // Without a TextAsset, _lines keeps whatever value it already holds.
        if (text)
        {
            _lines = text.text;
        }
        // Each line of the word list keeps its last character, which the loop below trims off, so
        // every line, the last included, must end with one extra character such as '\r'.
        words = _lines.Split('\n');
        int i = 0;
        dictionary = new Dictionary<int, string>();
        foreach(string line in words){
            // Keys run 0 upward by line number, which the random key in CreatePrefab relies on.
            dictionary.Add(i, line.Substring(0, line.Length - 1).ToLower());
            i++;
        }
    }
    void Update () {
        CreatePrefab();
        // roundTransition blocks a second coroutine during the two seconds in which textCounter is
        // still zero.
        if (textCounter == 0 && !roundTransition && GameObject.Find("Text(Clone)") == null){
            roundTransition = true;
            StartCoroutine("NewRound");
        }
    }

    void CreatePrefab() {
        InstantiationTimer -= Time.deltaTime;
        if (InstantiationTimer <= 0 && textCounter > 0){
            positionY = Random.Range(-4.2f, 4.3f);
            transform.position = new Vector3(transform.position.x, positionY, 0f);
            // The int overload excludes 3000, so keys 0 to 2999, meaning at least 3000 lines, must
            // exist.
            randomKey = Random.Range(0, 3000);
            // The text is set on the source object, so the clone made below copies it.
            textClone.GetComponent<TextMesh>().text = dictionary[randomKey];
            flagPos = checkPosY(positionY);
            counter = spawnPosX(positionY);
            // When the spawn row is near an existing word, the clone is pushed right to the x that
            // spawnPosX returns.
            if (flagPos){
                Instantiate(
                    textClone, new Vector3(counter, positionY, transform.position.z), Quaternion.identity);
                counter++;
            }
            else {
                Instantiate(textClone, transform.position, Quaternion.identity);
            }
            InstantiationTimer = 0.1f;
            textCounter--;
        }
    }
    /// <summary>
    /// True when any word sits up to 0.3 above the row and no more than 2 units to the right of the
    /// generator, or up to 0.3 below it at any x.
    /// </summary>
    public bool checkPosY(float posY){
        objs = GameObject.FindGameObjectsWithTag("Text");
        selfPosY = gameObject.transform.position.y;
        selfPosX = gameObject.transform.position.x;
        foreach (GameObject obj in objs) {
            targetPosY = obj.transform.position.y;
            targetPosX = obj.transform.position.x;
            if ( (targetPosY > selfPosY && targetPosX - selfPosX <= 2f && targetPosY - selfPosY < 0.3f) || 
            (targetPosY <= selfPosY && selfPosY - targetPosY <= 0.3f) ){
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Starts at x = 9 and adds a gap for each word within 0.35 of the row, a slightly wider band
    /// than checkPosY uses.
    /// </summary>
    public float spawnPosX(float posY){
        objs = GameObject.FindGameObjectsWithTag("Text");
        selfPosY = gameObject.transform.position.y;
        selfPosX = gameObject.transform.position.x;
        float tempCounter = 9f;
        float tempPosX = 0f;
        foreach (GameObject obj in objs) {
            targetPosY = obj.transform.position.y;
            targetPosX = obj.transform.position.x;
            if ( (targetPosY > selfPosY && targetPosX - selfPosX <= 2f && targetPosY - selfPosY < 0.35f) || 
            (targetPosY <= selfPosY && selfPosY - targetPosY <= 0.35f) ){
                // Integer division: a 7-letter word adds 7/3 + 1 = 3, so one nearby 7-letter word
                // gives x = 12, and selfPosX also moves, shifting the x window for later words.
                tempPosX = obj.GetComponent<TextMesh>().text.Length / 3 + 1f;
                tempCounter += tempPosX;
                selfPosX += tempPosX;
            }
        }
        return tempCounter;
    }
    public IEnumerator NewRound(){
        roundText.GetComponent<TextMesh>().text = 
        "round " + roundCounter + " complete";
        yield return new WaitForSeconds(1);
        roundCounter++;
        roundText.GetComponent<TextMesh>().text = 
        "round " + roundCounter + " start";
        yield return new WaitForSeconds(1);
        roundText.GetComponent<TextMesh>().text = 
        string.Empty;
        GameObject.Find("Round").GetComponent<TextMesh>().text = "round: " + roundCounter;
        // Round 1 spawns 10 words, round 2 spawns 12 and round 3 spawns 14.
        textCounterInit = textCounterInit + 2f;
        textCounter = textCounterInit;
        roundTransition = false;
        counter = 1f;
    }
}
