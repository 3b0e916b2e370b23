using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program as host/Program does and gives it a player's commands.</summary>
static class Play
{
    static Play()
    {
        Levels.Register();
    }

    /// <summary>The first start on these saved settings (key, value, key, value, ...).</summary>
    public static string Start(params object[] saved)
    {
        PlayerPrefs.DeleteAll();
        for (int i = 0; i < saved.Length; i += 2)
            PlayerPrefs.SetInt((string)saved[i], (int)saved[i + 1]);
        PlayerPrefs.Save();
        return Open();
    }

    /// <summary>A later start, on what is saved.</summary>
    public static string Open()
    {
        Engine.quit = false;
        return Capture(() =>
        {
            Application.LoadLevel("SceneMainMenu");
            Engine.Frame();
        });
    }

    /// <summary>A run of location 1, on the tutorial's screen until a touch.</summary>
    public static void Enter(params object[] saved)
    {
        Start(saved);
        Do("click Play", "click StartWay1", "wait 0.1");
    }

    /// <summary>A run of location 1 that the first touch has started.</summary>
    public static void Run(params object[] saved)
    {
        Enter(saved);
        Do("touch 0.02 400 240");
    }

    public static string Do(params string[] commands)
    {
        return Capture(() =>
        {
            foreach (string c in commands) Program.Run(c);
        });
    }

    static string Capture(Action action)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>Frames go by until the condition holds, for at most that many seconds.</summary>
    public static bool Until(Func<bool> condition, float seconds)
    {
        for (int i = 0; i < seconds / Time.deltaTime && !condition(); i++)
            Do("wait 0.02");
        return condition();
    }

    /// <summary>Takes out what a run brings at random and could hit the player (trees, enemies,
    /// bonuses), and puts the pumps out of reach.</summary>
    public static void Clear()
    {
        foreach (GameObject g in Active(g => g.tag == "Tree" || g.tag.EndsWith("Enemy") || g.name.StartsWith("Bonus") && g.name.EndsWith("(Clone)")))
            UnityEngine.Object.Destroy(g);
        foreach (GameObject pump in Active(g => g.name == "Pump(Clone)"))
            pump.transform.position += new Vector3(0f, -100f, 0f);
    }

    /// <summary>The track goes from under the player.</summary>
    public static void Drop()
    {
        GameObject.Find("WayConstructor").SetActive(false);
        foreach (GameObject platform in Platforms())
            UnityEngine.Object.Destroy(platform);
    }

    /// <summary>A copy of the prefab at that offset from the player, as play brings it.</summary>
    public static GameObject Spawn(string prefab, float dx, float dy, float dz)
    {
        GameObject original = Engine.objects.Find(g => g.name == prefab && !g.activeSelf);
        return (GameObject)UnityEngine.Object.Instantiate(original, Player.transform.position + new Vector3(dx, dy, dz), Quaternion.identity);
    }

    public static GameObject[] Active(Func<GameObject, bool> which)
    {
        return Engine.objects.Where(g => g.activeInHierarchy && which(g)).ToArray();
    }

    public static GameObject[] Platforms()
    {
        return Active(g => g.name == "Plato(Clone)" || g.name == "JumpPlato(Clone)");
    }

    public static GameObject Player { get { return GameObject.Find("Player"); } }
    public static Vector3 At { get { return Player.transform.position; } }
    public static float Life { get { return Get<ConfigGameLoader>("Config").getLife(); } }
    public static bool Shown(string name) { return GameObject.Find(name) != null; }
    public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
    public static string Text(string name) { return Get<UILabel>(name).text; }

    public static string[] Sounds()
    {
        return Engine.components.OfType<AudioSource>().Where(s => s.isPlaying && Engine.Live(s)).Select(s => s.clip.name).ToArray();
    }
}
