using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as a new install does, with empty PlayerPrefs, through the example's
/// host and its Game scene, and reads what the game logged.
/// </summary>
public abstract class SceneTest
{
    protected readonly Host host;
    readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        // What a fresh process starts with; the host's scene loads keep these objects and statics.
        PlayerPrefs.DeleteAll();
        GameManager.IsNewBest = false;
        GameManager.IsTimerFinished = false;
        GameManager.isCharacterPageOn = false;
        EventSystem.current.pointerOverUI = false;
        UM_GameServiceManager.Instance.IsConnected = false;
        UM_InAppPurchaseManager.Instance.Owned.Clear();
        Console.SetOut(log);
        host = new Host();
    }

    protected void Run(params string[] lines)
    {
        foreach (string line in lines) Assert.DoesNotContain("error", host.Run(line));
    }

    // Picks a character and restarts, as the character page does.
    protected void Select(int slot)
    {
        Run("send GameManager setCharacterSelection " + slot, "send GameManager RestoreCharacterSelectionFromGlobalValue",
            "send HUD RestartScene", "wait 1.5");
    }

    protected static Rigidbody Body { get { return Host.Player().GetComponent<Rigidbody>(); } }

    protected string Log { get { return log.ToString(); } }

    protected static T Of<T>(string name) { return Host.Find(name).GetComponent<T>(); }

    protected static Transform Part(string name) { return GameObject.Find(name).transform; }
}
