using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play {
    // Builds the script's scene as the example does, runs its first frame and clicks each path.
    public static GameObject Scene(string script, params string[] clicks) {
        GameObject go = Scenes.Build(script);
        Engine.Run(0);
        Click(go, clicks);
        return go;
    }

    public static void Click(GameObject go, params string[] clicks) {
        foreach (string path in clicks) {
            Assert.True(Scenes.Click(go, path), path);
        }
    }

    // Enables the object again, as after the scene hides and shows it, and runs a frame.
    public static void Reenable(GameObject go) {
        go.SetActive(false);
        go.SetActive(true);
        Engine.Run(0);
    }

    public static string Output(Action action) {
        TextWriter old = Console.Out;
        StringWriter w = new StringWriter();
        Console.SetOut(w);
        try {
            action();
        } finally {
            Console.SetOut(old);
        }
        return w.ToString();
    }

    public static bool Active(GameObject go, string path) {
        return go.transform.Find(path).gameObject.activeSelf;
    }

    public static float Turn(GameObject go, string path) {
        return go.transform.Find(path).localEulerAngles.z;
    }
}
