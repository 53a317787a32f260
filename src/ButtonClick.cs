/*
 * Menu button handlers: one loads the scene named main, the other quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonClick : MonoBehaviour {
    void Start(){

    }
    void Update(){

    }
    public void PlayClick(){
        SceneManager.LoadScene("main");
    }
    public void ExitClick(){
        Application.Quit();
    }
}
