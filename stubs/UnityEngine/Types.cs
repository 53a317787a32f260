// Stand-in for the Unity engine: the value types, assets and static services that src/ calls.
// Written from what src/ and example/ call; it is not the engine.
namespace UnityEngine {
    public struct Vector3 {
        public float x, y, z;
        public static Vector3 left = new Vector3(-1f, 0f, 0f);

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public static Vector3 operator *(Vector3 v, float f) {
            return new Vector3(v.x * f, v.y * f, v.z * f);
        }
        public static Vector3 operator *(float f, Vector3 v) {
            return v * f;
        }
    }

    public struct Quaternion {
        public static Quaternion identity = new Quaternion();
    }

    public struct Bounds {
    }

    public class TextMesh : Component {
        public string text = "";
    }

    public class TextAsset : Object {
        public string text;

        public TextAsset(string text) {
            this.text = text;
        }
    }

    public class Camera {
        public static Camera main = new Camera();
        public Transform transform = new Transform();
    }

    public class WaitForSeconds {
        public float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    // Letters are their lowercase character codes, as in Unity.
    public enum KeyCode {
        None = 0, Backspace = 8, Return = 13, Space = 32, Q = 113, R = 114
    }

    public static class Input {
        /// <summary>
        /// One key a frame: GetKeyDown is true for at most one key per Step here, whereas Unity can
        /// report several keys pressed in one frame.
        /// </summary>
        public static KeyCode key;

        public static bool GetKeyDown(KeyCode k) {
            return k != KeyCode.None && k == key;
        }
    }

    public static class Time {
        public static float deltaTime;
    }

    public static class Random {
        static System.Random random = new System.Random();

        public static float Range(float min, float max) {
            return min + (max - min) * random.Next(int.MaxValue) / (int.MaxValue - 1f);
        }
        public static int Range(int min, int max) {
            return random.Next(min, max);
        }
    }

    public static class Application {
        public static void Quit() {
            Engine.quit = true;
        }
    }
}
