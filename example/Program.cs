// The host's part: starts one player. It builds the scene, runs the frames in real time and takes typed
// commands, one a line (see the README).
//   dotnet run --project example -- [--prefs FILE] [--port N] [--fb-name NAME] [--log FILE]
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Option pairs become environment variables first. An unknown option ends the program before
    /// the scene is built, and a last option with no value is skipped, because the loop needs i + 1
    /// &lt; args.Length.
    /// </summary>
    public static void Main(string[] args)
    {
        // Options sit at even indexes, each followed by the variable it sets, so settings[s + 1]
        // is that variable's name.
        string[] settings = { "--prefs", "PLAYERPREFS_FILE", "--port", "PHOTON_PORT", "--fb-name", "FB_FIRST_NAME", "--log", "UNITY_LOG_FILE" };
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            int s = Array.IndexOf(settings, args[i]);
            // An odd index means the argument matched a variable name, such as PHOTON_PORT, not an
            // option, so it is refused too.
            if (s < 0 || s % 2 == 1) { Console.WriteLine("Unknown option " + args[i]); return; }
            Environment.SetEnvironmentVariable(settings[s + 1], args[i + 1]);
        }
        string prefs = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json";
        // With no --log option, the log goes beside the prefs file: playerprefs.json gives
        // playerprefs.json.log.
        if (Environment.GetEnvironmentVariable("UNITY_LOG_FILE") == null) Environment.SetEnvironmentVariable("UNITY_LOG_FILE", prefs + ".log");

        Scene scene = Scene.Build();
        var lines = new BlockingCollection<string>();
        // Console input is read on its own thread, so the frame loop never blocks on ReadLine. End
        // of input queues "quit", and IsBackground keeps this thread from holding the process
        // open.
        new Thread(() => { for (string l; (l = Console.ReadLine()) != null;) lines.Add(l); lines.Add("quit"); }) { IsBackground = true }.Start();
        Console.WriteLine("Ready. Type show, press NAME, tap TOKEN, click X Y, hold N, release, wait S or quit.");

        var clock = Stopwatch.StartNew();
        // last is the time of the previous frame. resume is the earliest time the next command may
        // be taken, and wait pushes it on.
        double last = 0, resume = 0;
        while (true)
        {
            double now = clock.Elapsed.TotalSeconds;
            // During a wait, commands stay queued but frames keep running: "wait 2" taken at 5 s
            // sets resume to 7 s.
            if (now >= resume && lines.TryTake(out string line))
            {
                if (line.Trim() == "quit") break;
                resume = now + Run(scene, line.Trim());
            }
            // Each frame is given the real seconds since the one before, about 15 ms of sleep plus
            // the frame's own work.
            EngineLoop.RunFrame((float)(now - last));
            last = now;
            Thread.Sleep(15);
        }
        EngineLoop.Quit();
        PhotonNetwork.Disconnect();
    }

    /// <summary>Runs one command; returns the seconds to wait before the next.</summary>
    public static double Run(Scene scene, string line)
    {
        // The line splits into at most two parts. "click 10 20" gives "click" and "10 20", and
        // "tap Red 3" keeps "Red 3" whole as the argument. An empty line yields no parts and
        // reaches the empty case.
        string[] w = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string arg = w.Length > 1 ? w[1] : "";
        switch (w.Length > 0 ? w[0] : "")
        {
            case "show": Console.Write(Show(scene)); break;
            case "press":
                // Only buttons that the scene registered under their object names can be pressed.
                if (!scene.buttons.TryGetValue(arg, out Button b)) Console.WriteLine("No button " + arg);
                else if (!b.Press()) Console.WriteLine(arg + " can't be pressed now");
                break;
            case "tap":
                // Token names are a colour and a number, as "Red 3"; the first of the 16 tokens
                // with that name is used.
                Transform token = scene.board.redPieces.Concat(scene.board.bluePieces).Concat(scene.board.greenPieces).Concat(scene.board.yellowPieces).FirstOrDefault(t => t.name == arg);
                if (token == null || Camera.main == null) Console.WriteLine("No token " + arg + " in view");
                else Input.Click(Camera.main.WorldToScreenPoint(token.position));
                break;
            case "click":
                // Coordinates are parsed with the invariant culture, so "12.5" reads the same
                // under any locale; z is 0.
                float[] p = arg.Split(' ').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                Input.Click(new Vector3(p[0], p[1], 0f));
                break;
            case "hold":
                Release();
                // Release runs first, so at most one of keys 1 to 6 is held. "hold 3" gives Alpha1
                // + 2, that is Alpha3.
                Input.SetKey(KeyCode.Alpha1 + int.Parse(arg) - 1, true);
                break;
            case "release": Release(); break;
            // wait is the only command that returns a delay; every other command lets the next one
            // run on the next frame.
            case "wait": return double.Parse(arg, CultureInfo.InvariantCulture);
            case "": break;
            default: Console.WriteLine("Unknown command " + line); break;
        }
        return 0;
    }

    static void Release()
    {
        // This relies on Alpha1 to Alpha6 being consecutive key codes, as the arithmetic in hold
        // does.
        for (KeyCode k = KeyCode.Alpha1; k <= KeyCode.Alpha6; k++) Input.SetKey(k, false);
    }

    /// <summary>The screen: active panels, texts, images, the buttons that can be pressed, the tokens.</summary>
    public static string Show(Scene scene)
    {
        var o = new StringBuilder("== screen ==\n");
        // A panel is listed only when it and all its parents are active.
        o.Append("panels: ").AppendJoin(", ", scene.panels.Where(p => p.activeInHierarchy).Select(p => p.name)).Append('\n');
        foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>()) o.Append("text ").Append(t.name).Append(": ").Append(t.text).Append('\n');
        // An image shows its fill when that is below 1, else its x scale. A timer at 0.42 prints
        // "fill 0.42", and a full image prints "scale 1.00".
        o.Append("images: ").AppendJoin(", ", UnityEngine.Object.FindObjectsOfType<Image>().Select(i =>
            i.name + (i.sprite ? $" picture {i.sprite.texture.width}x{i.sprite.texture.height}" : "") + " " + (i.fillAmount < 1f ? "fill " + i.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "scale " + i.transform.localScale.x.ToString("0.00", CultureInfo.InvariantCulture)))).Append('\n');
        if (PhotonNetwork.room != null)
            o.Append("room: ").AppendJoin(", ", PhotonNetwork.playerList.Select(p => p.NickName)).Append($"; {UnityEngine.Object.FindObjectsOfType<PhotonView>().Count(v => v.name.StartsWith("Physics Box"))} Physics Box\n");
        // The buttons listed are those active and interactable; press can still be refused by the
        // button itself.
        o.Append("buttons: ").AppendJoin(", ", scene.buttons.Where(b => b.Value.gameObject.activeInHierarchy && b.Value.interactable).Select(b => b.Key)).Append('\n');
        if (scene.board.gameObject.activeInHierarchy)
        {
            // Both arrays run red, blue, green, yellow, so index c pairs each colour's path with
            // its own tokens.
            Transform[][] paths = { scene.board.redPath, scene.board.bluePath, scene.board.greenPath, scene.board.yellowPath };
            Transform[][] pieces = { scene.board.redPieces, scene.board.bluePieces, scene.board.greenPieces, scene.board.yellowPieces };
            o.Append("arena: ").Append(Online_positions.instance.Arena_name).Append('\n');
            for (int c = 0; c < 4; c++) o.Append("tokens: ").AppendJoin(", ", pieces[c].Select(t => t.name + " " + scene.Where(t, paths[c]))).Append('\n');
        }
        // A key missing from the prefs reads as 0.
        o.Append($"coins {PlayerPrefs.GetInt("PL_Money")}, wins {PlayerPrefs.GetInt("PL_Wins")}, losses {PlayerPrefs.GetInt("PL_Loss")}\n== end ==\n");
        return o.ToString();
    }
}
