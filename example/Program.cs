using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for one script: builds its objects, runs a frame, clicks each path given
/// and shows what the player would see.
/// </summary>
public static class Program {
    public static int Main(string[] args) {
        GameObject go = args.Length > 0 ? Scenes.Build(args[0]) : null;
        if (go == null) {
            return Usage();
        }
        Engine.Run(0);
        for (int i = 1; i < args.Length; i++) {
            if (!Scenes.Click(go, args[i])) {
                return Usage();
            }
        }
        if (args[0] == "GM" || args[0] == "LoadLevelCQ") {
            Console.WriteLine("scene loaded: " + SceneManager.GetActiveScene().buildIndex + ", cur_level: " + GameManager.cur_level);
        } else if (args[0] == "deadheiping") {
            while (go.transform.parent != null) {
                Console.WriteLine("alpha: " + go.transform.GetChild(0).GetComponent<Image>().color.a.ToString("0.00"));
                Engine.Run(0.5f);
            }
            Console.WriteLine("gone");
        } else {
            Console.WriteLine(Scenes.Opened(go) ? "opened" : "not opened");
        }
        return 0;
    }

    static int Usage() {
        Console.Error.WriteLine("usage: dotnet run --project example -- <script> [path under the script's object ...]");
        return 2;
    }
}
