// Stand-in for the Unity engine: the input field and scene loading that src/ calls.
// Written from what src/ and example/ call; it is not the engine.
namespace UnityEngine.UI {
    public class InputField : Component {
        public static InputField selected;
        public string text = "";

        public void Select() {
            selected = this;
        }
        public void ActivateInputField() {
            Select();
        }
        // The selected field takes the frame's key before the Updates run; Return is not typed.
        public static void Type(KeyCode key) {
            if (selected == null || key == KeyCode.None || key == KeyCode.Return) {
                return;
            }
            if (key == KeyCode.Backspace) {
                selected.text = selected.text.Length > 0 ? selected.text.Substring(0, selected.text.Length - 1) : "";
            }
            else {
                selected.text += (char)key;
            }
        }
    }
}

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public string name;
    }

    // Scenes are built by the host under their names; a load takes place at the end of the frame.
    public static class SceneManager {
        public static void LoadScene(string name) {
            Engine.pendingScene = name;
        }
        public static Scene GetActiveScene() {
            return new Scene { name = Engine.activeScene };
        }
    }
}
