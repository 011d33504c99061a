// Test helper: runs the game in the stand-in engine as the program does - a fresh save folder, the host's scene table,
// a scene loaded and frames stepped - and keeps what the game printed and which scenes it went through.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameHost {
    public readonly List<string> Output = new List<string>();
    public readonly List<string> Scenes = new List<string>();
    public readonly string SaveFolder;

    // A fresh game: empty save folder (or the given one, to play a second run on the same save), the table registered.
    public GameHost(string saveFolder = null) {
        SaveFolder = saveFolder ?? Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(SaveFolder);
        Application.persistentDataPath = SaveFolder;
        Engine.Reset();
        Engine.Output = line => {
            lock (Output) Output.Add(line);
        };
        // the Intro's data patch asks a patch server with nothing to download (the patch's own tests serve files)
        if (SceneTable.patchServer == null) SceneTable.patchServer = new PatchServer(Path.Combine(Path.GetTempPath(), "gametest-nopatch"));
        Engine.Scenes.Clear();
        Engine.Prefabs.Clear();
        SceneTable.Register();
    }

    // Loads a scene from the table (at the end of the next frame, as Unity does) and steps that frame.
    public GameHost Load(string scene) {
        SceneManager.LoadScene(scene);
        Step();
        return this;
    }

    public void Step() {
        Commands.Step();
        Note();
    }

    // Steps `seconds` of frames at 1/60 s.
    public void Wait(float seconds) {
        int frames = (int)Math.Round(seconds * Commands.Fps);
        for (int i = 0; i < frames; i++) Step();
    }

    // Steps until the condition holds or the time runs out; true if it held.
    public bool WaitFor(Func<bool> done, float maxSeconds) {
        for (int i = 0; i < maxSeconds * Commands.Fps; i++) {
            if (done()) return true;
            Step();
        }
        return done();
    }

    // A command line as typed into the program (wait, call, touch, release, key, show, scene).
    public void Do(string line) {
        Commands.Run(line);
        Note();
    }

    public string Scene => Engine.CurrentScene;

    // Exceptions and errors the game logged while it ran.
    public List<string> Errors => Output.FindAll(l => l.StartsWith("Exception:") || l.StartsWith("Error:"));

    void Note() {
        string s = Engine.CurrentScene;
        if (s != null && (Scenes.Count == 0 || Scenes[Scenes.Count - 1] != s)) Scenes.Add(s);
    }
}
