/*
 * Gives every test one shared scene and one free port, advances the engine loop in simulated or
 * real time, and runs other players as child processes read through standard input and output.
 * Start writes fresh prefs to a temporary file on each call, but builds the scene and sets the
 * port and log variables only on its first call. Later calls first leave any Photon room and press
 * Back, so each test starts from the main menu. Test parallelization is disabled because the tests
 * share this scene.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One scene for the whole test run, as one game session in one process: the scripts keep statics.
/// Each test takes its own PlayerPrefs file and starts from the main menu.
/// </summary>
static class World
{
    static Scene scene;
    /// <summary>
    /// Picked once when the class is first used and handed to the scene through PHOTON_PORT; tests
    /// can pass it to a Player as well.
    /// </summary>
    public static readonly int Port = FreePort();

    public static Scene Start(string prefs)
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, prefs);
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", file);
        if (scene == null)
        {
            Environment.SetEnvironmentVariable("PHOTON_PORT", Port.ToString());
            Environment.SetEnvironmentVariable("UNITY_LOG_FILE", Path.Combine(Path.GetTempPath(), "ludo-tests.log"));
            scene = Scene.Build();
            Frames(0.2f);
        }
        // A room left over from an earlier test is left, and frames run so that leaving can take
        // effect.
        if (PhotonNetwork.room != null) { PhotonNetwork.LeaveRoom(); Frames(0.2f); }
        if (scene.buttons["Back"].gameObject.activeInHierarchy) Press("Back");
        return scene;
    }

    public static int FreePort()
    {
        // Port 0 asks the system for any free loopback port; the listener is stopped right away so
        // the game can bind that port.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>
    /// Fails the test, naming the button, when its Press returns false.
    /// </summary>
    public static void Press(string button) => Assert.True(scene.buttons[button].Press(), button + " can't be pressed");

    public static void Frames(float seconds, float step = 0.05f)
    {
        // Runs frames of step seconds each until their sum reaches seconds, so 0.2 at the default
        // step gives about four frames.
        for (float t = 0f; t < seconds; t += step) EngineLoop.RunFrame(step);
    }

    /// <summary>Runs frames in real time until done, for what crosses the network.</summary>
    public static void Until(Func<bool> done, string what, float seconds = 15f)
    {
        var clock = Stopwatch.StartNew();
        double last = 0;
        while (!done())
        {
            // The timeout is checked before every frame, so a condition that never holds fails
            // after the given seconds.
            Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out waiting for " + what);
            Thread.Sleep(15);
            // Each frame's delta is the real time since the last frame, including the 15 ms sleep.
            EngineLoop.RunFrame((float)(clock.Elapsed.TotalSeconds - last));
            last = clock.Elapsed.TotalSeconds;
        }
    }
}

/// <summary>Another player: the example started as the README starts it, fed typed commands.</summary>
sealed class Player : IDisposable
{
    readonly Process process;
    readonly List<string> output = new List<string>();

    public Player(string prefs, int port, string extraEnv = null)
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, prefs);
        // Runs the test assembly itself under dotnet, passing its own prefs file and the port to
        // join.
        var start = new ProcessStartInfo("dotnet", $"\"{typeof(Scene).Assembly.Location}\" --prefs {file} --port {port}")
        { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
        // Drops the settings this process set for its own scene, so the child does not share its
        // prefs file, log, port or first name.
        foreach (string setting in new[] { "UNITY_LOG_FILE", "FB_FIRST_NAME", "PLAYERPREFS_FILE", "PHOTON_PORT" }) start.Environment.Remove(setting);
        // extraEnv is given as NAME=value.
        if (extraEnv != null) start.Environment[extraEnv.Split('=')[0]] = extraEnv.Split('=')[1];
        process = Process.Start(start);
        // Output lines arrive on another thread, so the list is locked on every read and write.
        process.OutputDataReceived += (s, e) => { lock (output) output.Add(e.Data); };
        process.BeginOutputReadLine();
    }

    public void Type(params string[] commands)
    {
        foreach (string c in commands) process.StandardInput.WriteLine(c);
    }

    public string Show()
    {
        int from;
        // Lines already received are skipped, so only the screen printed after this show command
        // is returned.
        lock (output) from = output.Count;
        Type("show");
        for (var clock = Stopwatch.StartNew(); clock.Elapsed.TotalSeconds < 20; Thread.Sleep(50))
            lock (output)
            {
                int end = output.IndexOf("== end ==", from);
                // The returned screen runs up to and includes the "== end ==" line.
                if (end >= 0) return string.Join("\n", output.GetRange(from, end - from + 1));
            }
        throw new TimeoutException("no screen");
    }

    /// <summary>Shows the screen until it holds every line given.</summary>
    public string ShowUntil(params string[] lines)
    {
        string screen = "";
        for (var clock = Stopwatch.StartNew(); clock.Elapsed.TotalSeconds < 30; Thread.Sleep(300))
        {
            screen = Show();
            // Every given line must appear somewhere in the screen text; otherwise the screen is
            // shown again after 300 ms, for up to 30 seconds.
            if (Array.TrueForAll(lines, screen.Contains)) return screen;
        }
        Assert.Fail("screen lacks " + string.Join(" | ", lines) + ":\n" + screen);
        return screen;
    }

    public void Dispose()
    {
        Type("quit");
        // A player that has not exited 5 seconds after quit is killed.
        if (!process.WaitForExit(5000)) process.Kill();
    }
}
