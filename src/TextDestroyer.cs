/*
 * Removes a life and destroys this word once it reaches or passes the x of the object named
 * TextDestroyer.
 */
using UnityEngine;

public class TextDestroyer : MonoBehaviour {
    public LifeManager lifeManager;
    void Start () {
        lifeManager = GameObject.Find("Lives").GetComponent<LifeManager>();
    }
    void Update () {
        if (transform.position.x <= GameObject.Find("TextDestroyer").transform.position.x){
            lifeManager.dimLives();
            Destroy(gameObject);
        }
    }
}
