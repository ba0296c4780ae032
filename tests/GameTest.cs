using System;
using System.IO;
using GameHost;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test: a reset engine, a PlayerPrefs file of its own, a fixed seed, sceneStart loaded by the host's builders.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly string dir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(dir, "PlayerPrefs.txt"));
        Launch();
    }

    /// <summary>Starts the program as a new launch would: everything destroyed, settings re-read from the file.</summary>
    protected void Launch()
    {
        Engine.Reset();
        Scenes.Register();
        Engine.LoadScene("sceneStart");
        Run("seed 7");
    }

    /// <summary>Runs typed command lines through the start program; returns what they print.</summary>
    protected string Run(params string[] lines)
    {
        string output = "";
        foreach (string line in lines) output += Commands.Run(line);
        return output;
    }

    protected string Show() => Run("show");

    /// <summary>Menu, Play with the chosen plane, then a press that starts play.</summary>
    protected void StartMission() => Run("click Play", "press 300 360", "wait 0.1");

    /// <summary>Puts item id at the player's position, as a drop would, and lets the player fly into it.</summary>
    protected void Pick(int id)
    {
        GameObject item = object_pooling.instance.instance_Item(GameObject.Find("Player").transform.position, Quaternion.identity);
        var h = item.GetComponent<HandleItem>();
        h.load_Item(id);
        Assert.True(item.activeSelf);// a forced drop shows, on a new item too
        Assert.Equal(DataGame.instance.get_ItemName(id), item.name);
        Assert.Equal(item.name, h.spRenderer.sprite.name);
        Run("wait 0.1");
        Assert.False(item.activeSelf);
    }

    public void Dispose() { Engine.Reset(); Directory.Delete(dir, true); }
}
