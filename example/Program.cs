// Example host for the Unity stand-in in stubs/: plays the editor's part (builds the scenes and wires
// what the inspector would) and the player's (feeds frames and input read from standard input).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Scene builders are registered in order, so LoadScene(0) builds the menu and LoadScene(1) the
    /// level; Engine.Frame calls the builder at the queued index.
    /// </summary>
    static Program() => SceneManager.scenes.AddRange(new Action[] { EscenaMenu, EscenaNivel });

    public static void EscenaMenu()
    {
        var cam = new GameObject("Cam_Lobby");
        var menu = new GameObject("Menu");
        // Run waits this many seconds of Time.time before raising stopped, which is about a
        // hundred 0.02 s frames.
        menu.AddComponent<PlayableDirector>().duration = 2;
        menu.AddComponent<Menu>().cam_lobby = cam;
    }

    public static void EscenaNivel()
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Collider>();
        var controles = player.AddComponent<Controles_Player>();
        var colisiones = player.AddComponent<Colisiones>();
        controles.animator = player.AddComponent<Animator>();
        controles.coll = colisiones;
        // Builds an enemy at (x, 0, z) that chases the player at speed 3. It also builds a
        // separate, unparented detector object at the origin named Detect_Player_ plus the enemy
        // name. It returns the enemy's Animator.
        Animator Enemigo(string name, float x, float z)
        {
            var e = new GameObject(name);
            e.transform.position = new Vector3(x, 0, z);
            e.AddComponent<Enemigos>().control_player = controles;
            var seguir = e.AddComponent<Seguir_Player>();
            seguir.PlayerM = player;
            seguir.vel = 3;
            new GameObject("Detect_Player_" + name).AddComponent<Collider>();
            return e.AddComponent<Animator>();
        }
        colisiones.anima_ahuizotle = Enemigo("Ahuizotl", 6, 0);
        colisiones.anima_aluxe = Enemigo("Aluxe", 0, 6);
        controles.follow_player = GameObject.Find("Ahuizotl").GetComponent<Seguir_Player>();
    }

    public static void Main()
    {
        SceneManager.LoadScene(0);
        // LoadScene only queues the index; this first frame builds scene 0 and runs Start.
        Engine.Frame(0.02f);
        for (string line; (line = Console.ReadLine()) != null;) Line(line);
    }

    public static void Line(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Input is rebuilt for each line, so keys and axes hold only during this line's frames.
        Input.keys.Clear();
        Input.axes.Clear();
        // A line is a message when its first word names an active object and a second word
        // follows. For example, "Player OnTriggerEnter Roca" sends the method to every component
        // with Roca's Collider (null if Roca is absent), then plays one frame.
        var o = w.Length > 1 ? GameObject.Find(w[0]) : null;
        if (o != null)
        {
            o.SendMessage(w[1], w.Length > 2 ? GameObject.Find(w[2])?.GetComponent<Collider>() : null);
            Engine.Frame(0.02f);
        }
        else
        {
            // Otherwise each word is input: E or Q held, name=value for an axis, or xN for N
            // frames; "Horizontal=1 x10" plays ten frames, and an empty line plays one idle frame.
            int n = 1;
            foreach (var x in w)
                if (x is "E" or "Q") Input.keys.Add(Enum.Parse<KeyCode>(x));
                else if (x.Split('=') is [var axis, var v] && float.TryParse(v, out var f)) Input.axes[axis] = f;
                else if (x[0] == 'x' && int.TryParse(x[1..], out var c)) n = c;
            for (; n > 0; n--) Engine.Frame(0.02f);
        }
        // The status line shows the time, then each active object's name, position and animator
        // parameters.
        Console.WriteLine($"t={Time.time:F2} " + string.Join(" | ", GameObject.all.Where(g => g.activeSelf)
            .Select(g => $"{g.name} {g.transform.position} {g.GetComponent<Animator>()}".TrimEnd())));
    }
}
