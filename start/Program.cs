// The host's part, standing in for Unity's player on a phone: sets the save folder, registers the scene table, loads
// the first scene ("Logo") and runs the frame loop at 1/60 s. Typed commands on standard input stand in for the player
// (Commands.cs); when the input ends - or there is none - the game runs on its own for a while, then the program ends.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program {
    // game time the start runs on its own once the input has ended
    const float OnItsOwn = 15f;

    // Lines as they come; a line repeated frame after frame (an error in an Update) is printed once, with its count.
    static string last;
    static int repeats;
    static void Print(string line) {
        if (line == last) { repeats++; return; }
        Flush();
        last = line;
        Console.WriteLine(line);
    }
    static void Flush() {
        if (repeats > 0) Console.WriteLine("[repeated " + repeats + " more times]");
        repeats = 0;
    }

    // Optional argument: the save folder (default ./savedata, so a second run finds what the first saved).
    public static int Main(string[] args) {
        try {
            Play(args);
        } finally {
            Flush();
        }
        return 0;
    }

    static void Play(string[] args) {
        string save = args.Length > 0 ? args[0] : Path.Combine(Directory.GetCurrentDirectory(), "savedata");
        Directory.CreateDirectory(save);
        Application.persistentDataPath = save;
        Engine.Output = Print;
        Engine.Reset();
        SceneTable.Register();
        SceneManager.LoadScene("Logo");
        Commands.Step();

        if (Console.IsInputRedirected) {
            // typed or piped commands, one per line; the game moves only as the commands say
            string line;
            while ((line = Console.ReadLine()) != null) {
                if (!Commands.Run(line) || Engine.QuitRequested) return;
            }
        } else {
            // at a terminal the game runs in real time while waiting for the next command
            var lines = new BlockingCollection<string>();
            var reader = new Thread(() => {
                string l;
                while ((l = Console.ReadLine()) != null) lines.Add(l);
                lines.CompleteAdding();
            }) { IsBackground = true };
            reader.Start();
            while (!lines.IsCompleted) {
                if (lines.TryTake(out string l, 1000 / 60)) {
                    if (!Commands.Run(l) || Engine.QuitRequested) return;
                } else {
                    Commands.Step();
                    if (Engine.QuitRequested) return;
                }
            }
        }

        // no more input: the game runs on its own
        for (int i = 0; i < OnItsOwn * Commands.Fps && !Engine.QuitRequested; i++) Commands.Step();
    }
}
