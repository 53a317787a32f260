// The host's part that Unity's player would do: runs the frame loop in a terminal, one key a
// frame, and draws the TextMesh texts on a character grid, a plain stand-in for the renderer.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
    const int Width = 80, Height = 22;
    /// <summary>
    /// Filled by the ReadKeys thread and drained by the frame loop one key a frame, so keys typed
    /// faster wait here for later frames.
    /// </summary>
    static ConcurrentQueue<char> keys = new ConcurrentQueue<char>();

    public static void Main() {
        // The thread runs in the background so that a read blocked in ReadKeys does not keep the
        // process alive after Engine.quit ends the loop.
        new Thread(ReadKeys) { IsBackground = true }.Start();
        Scenes.Register();
        SceneManager.LoadScene("menu");
        Stopwatch clock = Stopwatch.StartNew();
        string shown = null;
        // Clears the terminal once; later frames move the cursor home with ESC [H and overwrite
        // the old screen.
        Console.Write("\x1b[2J");
        while (!Engine.quit) {
            Thread.Sleep(20);
            char c;
            KeyCode key = keys.TryDequeue(out c) ? Key(c) : KeyCode.None;
            // The time since the last Restart includes the sleep and the drawing, so deltaTime
            // runs a little over 0.02 s.
            Engine.Step((float)clock.Elapsed.TotalSeconds, key);
            clock.Restart();
            string screen = Draw();
            if (screen != shown) {
                Console.Write("\x1b[H" + screen);
                shown = screen;
            }
        }
        Console.WriteLine();
    }

    static void ReadKeys() {
        while (true) {
            // Redirected input ends the thread at end of stream (-1); console keys are read
            // without echo.
            int c = Console.IsInputRedirected ? Console.In.Read() : Console.ReadKey(true).KeyChar;
            if (c < 0) {
                return;
            }
            keys.Enqueue((char)c);
        }
    }

    static KeyCode Key(char c) {
        if (c == '\r' || c == '\n') {
            return KeyCode.Return;
        }
        if (c == '\b' || c == (char)127) {
            return KeyCode.Backspace;
        }
        // Other characters give the code of their lowercase form, so 'P' gives 112, the same as
        // 'p'.
        return (KeyCode)char.ToLower(c);
    }

    // World x -10..10 and y 5..-5 map onto the grid; the input field's text is the bottom line.
    static string Draw() {
        char[][] grid = new char[Height][];
        for (int row = 0; row < Height; row++) {
            grid[row] = new string(' ', Width).ToCharArray();
        }
        string typed = "";
        foreach (GameObject o in Engine.objects) {
            TextMesh mesh = o.GetComponent<TextMesh>();
            InputField field = o.GetComponent<InputField>();
            if (field) {
                typed = field.text;
            }
            if (!mesh) {
                continue;
            }
            // Example: the Lives label at y 4.7 gives (5 - 4.7) * 21 / 10 = 0.63, so row 1; the
            // Score label at x 5 gives 15 * 79 / 20 = 59.25, so column 59.
            int row = (int)Math.Round((5f - o.transform.position.y) * (Height - 1) / 10f);
            int col = (int)Math.Round((o.transform.position.x + 10f) * (Width - 1) / 20f);
            for (int i = 0; i < mesh.text.Length; i++) {
                if (row >= 0 && row < Height && col + i >= 0 && col + i < Width) {
                    grid[row][col + i] = mesh.text[i];
                }
            }
        }
        StringBuilder screen = new StringBuilder();
        foreach (char[] line in grid) {
            screen.Append(line).Append('\n');
        }
        // Padded to the full width so that a shorter prompt overwrites all of the previous frame's
        // line.
        return screen.Append(("> " + typed).PadRight(Width)).ToString();
    }
}
