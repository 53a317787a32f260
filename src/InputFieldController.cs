/*
 * Gives the attached InputField keyboard focus when the object starts, and again whenever
 * KeepActive is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputFieldController : MonoBehaviour {
    public void KeepActive() {
        GetComponent<InputField>().ActivateInputField();
    }
    void Start() {
        KeepActive();
    }
}
