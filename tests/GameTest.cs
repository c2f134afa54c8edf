// Starts each test as a new run of the game: the scripts' statics as at launch, the example's
// scenes loaded on the engine stand-in, and no script exception logged by the end.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter log = new StringWriter();

    /// <summary>The scripts' static fields as the game launches, before any scene runs.</summary>
    static readonly Dictionary<FieldInfo, object> launch = typeof(Game_Manager).Assembly.GetTypes()
        .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(field => !field.IsLiteral && !field.IsInitOnly).ToDictionary(field => field, field => field.GetValue(null));

    protected GameTest()
    {
        foreach (var field in launch)
        {
            field.Key.SetValue(null, field.Value);
        }
        PlayerPrefs.DeleteAll();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Console.SetOut(log);
        Relaunch();
    }

    /// <summary>Launches the game anew, keeping the device's PlayerPrefs and network.</summary>
    protected static void Relaunch()
    {
        Scenes.Open();
        Scenes.Play(0.1f);
    }

    protected string Log => log.ToString();

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.DoesNotContain("Exception", Log);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;

    protected static bool Playing(string sound) => Array.Find(AudioManager.instance.sounds, s => s.name == sound).source.isPlaying;

    protected static Transform Body => Find("BodyMain").transform;

    /// <summary>Presses the drag area at the screen's middle and moves the pointer up by pixels.</summary>
    protected static void Drag(float pixels)
    {
        Input.mousePosition = new Vector3(540, 960, 0);
        Find("ScrollScreen").SendMessage("OnMouseDown");
        Input.mousePosition = new Vector3(540, 960 + pixels, 0);
        Find("ScrollScreen").SendMessage("OnMouseDrag");
        Scenes.Play(0.02f);
    }

    /// <summary>Starts a round, ends the first game's tutorial and plays until a spawned object appears.</summary>
    protected static GameObject StartUntil(string spawned)
    {
        Scenes.Click("StartButton");
        Scenes.Play(0.1f);
        Drag(0);
        Find("ScrollScreen").SendMessage("OnMouseUp");
        return PlayUntil(spawned);
    }

    protected static GameObject PlayUntil(string spawned)
    {
        for (int frame = 0; frame < 1000 && Find(spawned) == null; frame++)
        {
            Scenes.Play(0.02f);
        }
        return Find(spawned);
    }

    protected static void HitCat(GameObject obstacle) => obstacle.SendMessage("OnCollisionEnter", new Collision(Find("Head")));
}
