/*
 * Reads commands from standard input and turns them into frames and calls on the stub engine's
 * Host. Main registers the builders in Scenes, opens the menu and runs one frame. For each line it
 * then echoes the line, hands it to Run and prints the scene name again, which shows whether a
 * LoadLevel took effect during that line's frames. Run splits the line on single spaces and, when
 * there is a second word, resolves it with Find before it picks a branch. Input commands set
 * Input's static fields and then call Host.Frame, which clears them after the frame.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Plays Unity's part: opens "ManuScene", then runs one typed command a line and prints the open scene.
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Host.Load("ManuScene");
        // One frame gives every script of the menu its Start and first Update before the scene
        // name is printed.
        Host.Frame();
        Console.WriteLine("scene " + Host.scene);
        string line;
        // ReadLine returns null at end of input, and that ends the program.
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Run(line.Trim());
            Console.WriteLine("scene " + Host.scene);
        }
    }

    public static void Run(string line)
    {
        string[] w = line.Split(' ');
        GameObject g = w.Length > 1 ? Find(w[1]) : null;
        if (w[0] == "load" && w.Length > 1)
        {
            // Substring(5) keeps everything after "load ", so "load Demo 1" opens the scene "Demo
            // 1", while w[1] alone would be "Demo".
            Host.Load(line.Substring(5));
        }
        else if (w[0] == "key" && w.Length == 2 && w[1] == "escape")
        {
            // Host.Frame resets Input.key after the frame, so the key counts as pressed for
            // exactly one frame.
            Input.key = KeyCode.Escape;
            Host.Frame();
        }
        else if (w[0] == "frames" && w.Length == 2 && int.TryParse(w[1], out int n))
        {
            for (int i = 0; i < n; i++) Host.Frame();
        }
        else if (w[0] == "state")
        {
            Console.WriteLine("opl " + PlayerPrefs.GetInt("opl") + ", deadEnemy " + DeadEnemyCountScritp.deadEnemy + ", totalEnimies " + DeadEnemyCountScritp.totalEnimies
                + ", missiles " + GAMEStates.missiles + ", playerhealth " + PlayerHealthScript.playerhealth + ", ispauseActive " + GAMEStates.ispauseActive
                + ", issita " + GAMEStates.issita + ", volume " + AudioListener.volume);
        }
        else if (new[] { "click", "show", "call", "turn" }.Contains(w[0]) && w.Length > 1 && !g)
        {
            // This check comes before the per-command branches, so they can use g without a null
            // test; it also reports a missing object when the word count is wrong.
            Console.WriteLine("no object " + w[1]);
        }
        else if (w[0] == "click" && w.Length == 2)
        {
            // The object's world x and y become the screen point; with the camera at the origin
            // the ray starts there and runs along +z, so it hits the nearest enabled box in front,
            // which need not be g.
            Input.mousePosition = g.transform.position;
            Input.buttonDown = true;
            // Press and release fall in separate frames because GunHanddle arms on the press and
            // acts on the release, and each frame clears both flags.
            Host.Frame();
            Input.buttonUp = true;
            Host.Frame();
        }
        else if (w[0] == "turn" && w.Length == 3 && float.TryParse(w[2], out float yaw))
        {
            Vector3 e = g.transform.localEulerAngles;
            g.transform.localEulerAngles = new Vector3(e.x, yaw, e.z);
        }
        else if (w[0] == "show" && w.Length == 2)
        {
            Show(g);
        }
        else if (w[0] == "call" && (w.Length == 3 || w.Length == 4))
        {
            // One extra word passes a single bool, true only for the exact word "true"; its type,
            // or no argument, picks the overload through GetMethod.
            object[] args = w.Length == 4 ? new object[] { w[3] == "true" } : new object[0];
            MethodInfo m = null;
            // Components are tried in the order they were added, and only the first one with a
            // matching public instance method is called.
            foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
            {
                m = b.GetType().GetMethod(w[2], BindingFlags.Instance | BindingFlags.Public, null, args.Select(a => a.GetType()).ToArray(), null);
                if (m != null)
                {
                    m.Invoke(b, args);
                    return;
                }
            }
            Console.WriteLine("no method " + w[2] + " on " + w[1]);
        }
        else
        {
            Console.WriteLine("unknown command: " + line);
        }
    }

    // NAME is any object of the open scene, shown or hidden; "a/b" is the child b of a.
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        // The first name matches any object in creation order, not only roots, so
        // "soldier1/health" finds soldier1 wherever it sits; a duplicate name yields the earliest.
        GameObject g = Host.objects.FirstOrDefault(o => o.name == names[0]);
        // The loop stops once a step fails and leaves null.
        for (int i = 1; i < names.Length && g; i++)
        {
            Transform t = g.transform.FindChild(names[i]);
            g = t ? t.gameObject : null;
        }
        return g;
    }

    static void Show(GameObject g)
    {
        // activeSelf reports only the object's own flag, so a child of a hidden parent still shows
        // as active.
        string s = (g.activeSelf ? "active" : "hidden") + ", position " + g.transform.position + ", yaw " + g.transform.localEulerAngles.y.ToString("0.0");
        SpriteRenderer r = g.GetComponent<SpriteRenderer>();
        TextMesh t = g.GetComponent<TextMesh>();
        AudioSource a = g.GetComponent<AudioSource>();
        BoxCollider c = g.GetComponent<BoxCollider>();
        // Each part is appended only when the object has that component.
        if (r) s += ", sprite " + (r.sprite ? r.sprite.name : "none") + " " + r.color;
        if (t) s += ", text \"" + t.text + "\" " + t.color;
        if (a) s += ", clip " + (a.clip ? a.clip.name : "none") + (a.isPlaying ? " playing" : " stopped");
        if (c) s += ", collider " + (c.enabled ? "on" : "off");
        Console.WriteLine(s);
    }
}
