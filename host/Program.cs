// The start: it does the engine player's part. It registers the levels, loads SceneMainMenu and reads
// one command a line from standard input until its end or Application.Quit(); each command runs at
// least one frame.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // The levels must be registered before the first LoadLevel, which looks them up by name.
        Levels.Register();
        Application.LoadLevel("SceneMainMenu");
        // LoadLevel takes effect at the end of a frame, so one frame runs to build the main menu
        // before any command is read.
        Engine.Frame();
        string line;
        // Quit is checked before each read, so a command that quits ends the loop without reading
        // another line.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Run(line);
        if (Engine.quit) Console.WriteLine("Quit");
    }

    /// <summary>Runs one command; one that can't be read gets a one-line answer and changes nothing.</summary>
    public static void Run(string line)
    {
        // Runs of spaces are ignored. An empty line gives no words and falls through to "Can't
        // read".
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        GameObject target;
        float[] n;
        switch (w.Length > 0 ? w[0] : "")
        {
            case "click" when w.Length == 2 && (target = GameObject.Find(w[1])) != null:
                target.SendMessage("OnClick");
                Frames(1);
                return;
            // The item must already be in the list. Setting the current selection again sends
            // nothing, because the setter returns early when the value is unchanged.
            case "select" when w.Length == 3 && (target = GameObject.Find(w[1])) != null
                && target.GetComponent<UIPopupList>() != null && target.GetComponent<UIPopupList>().items.Contains(w[2]):
                target.GetComponent<UIPopupList>().selection = w[2];
                Frames(1);
                return;
            // TryParse also accepts numbers such as "99", and IsDefined turns away those that name
            // no key. The key is held for exactly one frame.
            case "key" when w.Length == 2 && Enum.TryParse(w[1], out KeyCode key) && Enum.IsDefined(key):
                Input.keys.Add(key);
                Frames(1);
                Input.keys.Clear();
                return;
            // The first number is the duration in seconds, followed by one or two points. For
            // "touch 0.06 400 240", Count gives 3, so four frames run: Began, two Stationary and
            // Ended. The touches are added again each frame because Frames clears them.
            case "touch" when (n = Numbers(w)) != null && (n.Length == 3 || n.Length == 5):
                int frames = Count(n[0]);
                for (int i = 0; i <= frames && !Engine.quit; i++)
                {
                    TouchPhase phase = i == 0 ? TouchPhase.Began : i < frames ? TouchPhase.Stationary : TouchPhase.Ended;
                    for (int f = 1; f < n.Length; f += 2)
                        Input.touches.Add(new Touch { position = new Vector2(n[f], n[f + 1]), phase = phase });
                    Frames(1);
                }
                return;
            // For "swipe 0.04 50 0" from the centre (400, 240), Count gives 2, so the touch is
            // Moved at (450, 240), then Moved at (500, 240), then Ended there with a zero delta.
            case "swipe" when (n = Numbers(w)) != null && n.Length == 3:
                Vector2 at = new Vector2(Screen.width / 2f, Screen.height / 2f);
                for (int i = 0, count = Count(n[0]); i <= count && !Engine.quit; i++)
                {
                    bool lift = i == count;
                    if (!lift) at = new Vector2(at.x + n[1], at.y + n[2]);
                    Input.touches.Add(new Touch { position = at, deltaPosition = lift ? new Vector2(0f, 0f) : new Vector2(n[1], n[2]),
                        phase = lift ? TouchPhase.Ended : TouchPhase.Moved });
                    Frames(1);
                }
                return;
            case "wait" when (n = Numbers(w)) != null && n.Length == 1:
                Frames(Count(n[0]));
                return;
            case "show" when w.Length == 1:
                Frames(1);
                Show();
                return;
        }
        // A click or select whose object isn't found gets its own message. A found object with
        // unusable arguments still gets "Can't read".
        if (w.Length > 1 && (w[0] == "click" || w[0] == "select") && GameObject.Find(w[1]) == null)
            Console.WriteLine("No active object is named " + w[1]);
        else
            Console.WriteLine("Can't read: " + line.Trim());
    }

    /// <summary>The numbers after the command word, or null when one is not a number.</summary>
    static float[] Numbers(string[] w)
    {
        float[] n = new float[w.Length - 1];
        for (int i = 1; i < w.Length; i++)
            if (!float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i - 1])) return null;
        // A missing, zero or negative duration gives null, so touch, swipe and wait are refused.
        return n.Length > 0 && n[0] > 0f ? n : null;
    }

    static int Count(float seconds)
    {
        // Seconds are turned into frames of 0.02, with at least one frame. For example, 1 second
        // gives 50 frames.
        return Math.Max(1, (int)Math.Round(seconds / Time.deltaTime));
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.quit; i++)
            Engine.Frame();
        // The touches are cleared only after the whole batch, so a touch added before a call
        // counts for every frame of that call.
        Input.touches.Clear();
    }

    /// <summary>Active labels, sliders, checkboxes, the popup's selection, what takes a click, the
    /// Player's position and the sounds playing.</summary>
    static void Show()
    {
        // The snapshot lets objects appear or go away during the walk without breaking it.
        foreach (GameObject go in Engine.objects.ToArray())
        {
            if (!go.activeInHierarchy) continue;
            UILabel label = go.GetComponent<UILabel>();
            UISlider slider = go.GetComponent<UISlider>();
            UICheckbox box = go.GetComponent<UICheckbox>();
            UIPopupList popup = go.GetComponent<UIPopupList>();
            // Only one line is printed per object, in this order: checkbox, popup, any component
            // with an OnClick method, label, slider. A label carrying a button script is therefore
            // shown as [name] and not by its text.
            if (box != null) Console.WriteLine("[" + go.name + "] " + (box.isChecked ? "on" : "off"));
            else if (popup != null) Console.WriteLine(go.name + ": " + popup.selection + " (" + string.Join(", ", popup.items) + ")");
            else if (go.components.Any(c => Engine.Method(c.GetType(), "OnClick") != null))
                Console.WriteLine("[" + go.name + "]");
            else if (label != null) Console.WriteLine(go.name + ": " + label.text);
            else if (slider != null) Console.WriteLine(go.name + ": " + slider.sliderValue.ToString(CultureInfo.InvariantCulture));
            // The position line is printed apart from the widget line, for any active object
            // tagged Player.
            if (go.CompareTag("Player")) Console.WriteLine("Player: " + go.transform.position);
        }
        string[] sounds = Engine.components.OfType<AudioSource>().Where(s => s.isPlaying && Engine.Live(s))
            .Select(s => s.gameObject.name + " " + s.clip.name).ToArray();
        if (sounds.Length > 0) Console.WriteLine("Playing: " + string.Join(", ", sounds));
    }
}
