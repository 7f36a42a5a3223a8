// Does the engine's part for the game: loads menu1, builds every scene in code (Scenes.cs) and turns
// typed commands, one a line, into frames, clicks, keys, touches and contacts.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Input staged by the key and touch commands; only the next frames command feeds it to the
    /// engine, and Frames clears all three when it ends, so a key given twice before one frames
    /// command is pressed only once.
    /// </summary>
    static bool pendingJump;
    static KeyCode? pendingKey;
    static Vector2? pendingTouch;

    static void Main()
    {
        Start();
        // Reading stops at the end of input, or as soon as Do returns false after a quit command
        // or a script's Application.Quit.
        for (string line; (line = Console.ReadLine()) != null && Do(line);) { }
    }

    public static void Start()
    {
        Engine.Reset();
        // Both are set before the first load, because Engine.Load looks up the scene's index in
        // Application.levels and then calls the builder.
        Application.levels = Scenes.names;
        Application.builder = Scenes.Build;
        pendingJump = false;
        pendingKey = null;
        pendingTouch = null;
        Engine.Load("menu1");
    }

    /// <summary>Runs one command; false when the game should stop.</summary>
    public static bool Do(string line)
    {
        // A blank or all-space line splits to no words, so FirstOrDefault gives null and the null
        // case ignores it.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.FirstOrDefault())
        {
            case null: break;
            // frames with no count runs one frame; frames 0 runs none but still drops the pending
            // key, jump and touch, since Frames clears them after its loop.
            case "frames": Frames(w.Length > 1 ? int.Parse(w[1]) : 1); break;
            case "click": Click(w[1]); break;
            case "key":
                // Jump is a button name, not a KeyCode; any other word must be the exact name of a
                // KeyCode member.
                if (w[1] == "Jump") pendingJump = true;
                else pendingKey = Enum.Parse<KeyCode>(w[1]);
                break;
            // Unlike keys and touches, the axis and tilt values stay in force for every later
            // frame until they are set again.
            case "axis": Input.horizontal = Number(w[1]); break;
            case "tilt": Input.acceleration = new Vector3(0, Number(w[1]), 0); break;
            case "touch": pendingTouch = new Vector2(Number(w[1]), Number(w[2])); break;
            case "hit": Hit(w[1], w[2]); break;
            case "show": Show(); break;
            case "quit": return false;
            default: Console.WriteLine("unknown command: " + line); break;
        }
        return !Application.quit;
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>A key is down in the first frame; a touch begins in the first and ends in the last.</summary>
    static void Frames(int n)
    {
        for (int i = 0; i < n && !Application.quit; i++)
        {
            if (pendingKey != null && i == 0) Input.keysDown.Add(pendingKey.Value);
            if (pendingJump && i == 0) Input.buttonsDown.Add("Jump");
            // With a touch pending, frames 3 gives Began, Stationary, Ended; frames 1 gives only
            // Began, because i == 0 is tested first, so that touch never ends.
            Input.touches = pendingTouch == null ? new Touch[0] : new[] { new Touch {
                position = pendingTouch.Value,
                phase = i == 0 ? TouchPhase.Began : i == n - 1 ? TouchPhase.Ended : TouchPhase.Stationary } };
            Engine.Frame();
            // Cleared after each frame, so GetKeyDown and GetButtonDown are true in the first
            // frame only.
            Input.keysDown.Clear();
            Input.buttonsDown.Clear();
        }
        Input.touches = new Touch[0];
        pendingKey = null;
        pendingJump = false;
        pendingTouch = null;
    }

    static void Click(string name)
    {
        GameObject go = GameObject.Find(name);
        // A click reaches only objects with an enabled collider, the same ones Physics.Raycast can
        // pick; Engine.Send then calls OnMouseDown on each of their behaviours.
        if (go == null) Console.WriteLine("no object " + name);
        else if (go.collider == null || !go.collider.enabled) Console.WriteLine(name + " takes no click");
        else Engine.Send(go, "OnMouseDown");
    }

    /// <summary>A contact between two objects, each a name, else a tag.</summary>
    static void Hit(string a, string b)
    {
        // A name is tried first, and a tag only when no object has that name.
        GameObject first = GameObject.Find(a) ?? GameObject.FindGameObjectWithTag(a);
        GameObject second = GameObject.Find(b) ?? GameObject.FindGameObjectWithTag(b);
        Collider one = first?.collider, two = second?.collider;
        if (one == null || two == null || !one.enabled || !two.enabled)
            Console.WriteLine("no contact between " + a + " and " + b);
        else if (one.isTrigger || two.isTrigger)
        {
            // A trigger on either side makes both objects get OnTriggerEnter with the other's
            // collider, and neither gets a collision message.
            Engine.Send(first, "OnTriggerEnter", two);
            Engine.Send(second, "OnTriggerEnter", one);
        }
        else
        {
            // Both collision messages carry the first object's position as their single contact
            // point.
            Vector3 at = first.transform.position;
            Engine.Send(first, "OnCollisionEnter", Contact(at, one, two));
            Engine.Send(second, "OnCollisionEnter", Contact(at, two, one));
        }
    }

    static Collision Contact(Vector3 at, Collider self, Collider other) =>
        new Collision { contacts = new[] { new ContactPoint { point = at, thisCollider = self, otherCollider = other } } };

    static string Look(Material m)
    {
        string look = ", material " + m.name;
        if (m.mainTexture != null) look += $", texture {m.mainTexture.name} {m.mainTexture.width}x{m.mainTexture.height}";
        // The offset is printed only when the scale is not (1, 1), as with the half-height buttons
        // that Scenes.Animated makes.
        if (m.mainTextureScale.x != 1 || m.mainTextureScale.y != 1) look += $", offset ({m.mainTextureOffset.x:0.##}, {m.mainTextureOffset.y:0.##})";
        return m.color.a < 1 ? look + $", alpha {m.color.a:0.##}" : look;
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName);
        // GUI.drawn holds only what the last frame's OnGUI drew, since Engine.Frame clears it
        // before each OnGUI.
        foreach (string drawn in GUI.drawn) Console.WriteLine(drawn);
        foreach (GameObject go in Engine.scene)
        {
            // Only enabled renderers are listed, and velocity only for non-kinematic rigidbodies;
            // playing sounds are listed for every object in the scene, drawn or not.
            if (go.renderer != null && go.renderer.enabled) Console.WriteLine(go.name + " at " + go.transform.position + Look(go.renderer.material)
                + (go.rigidbody != null && !go.rigidbody.isKinematic ? ", velocity " + go.rigidbody.velocity : ""));
            foreach (AudioSource a in go.GetComponents<AudioSource>().Where(a => a.isPlaying))
                Console.WriteLine($"{go.name} plays, volume {a.volume:0.##}, pitch {a.pitch:0.##}");
        }
    }
}
