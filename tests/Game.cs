/*
 * Base class for the game tests: the static constructor registers the scenes once, and each test
 * instance resets Engine so every test starts from a clean state. The helpers wrap Engine calls by
 * object name, and Click and Press fail the test when there is nothing to press. Reported reads
 * Engine's text reports by their first word.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game
{
    static Game() => Scenes.Register();

    protected Game()
    {
        // xUnit builds a new instance for each test, so the reset happens before every test.
        Engine.Reset();
    }

    /// <summary>
    /// Accepts a build index or a name; 13 becomes "13".
    /// </summary>
    protected static void Load(object scene) => Engine.Load(scene.ToString());

    protected static void Click(string name) => Assert.True(Engine.Click(name), "no button to press: " + name);

    protected static void Wait(float seconds) => Engine.Run(seconds);

    protected static GameObject Get(string name) => Engine.FindAny(name);

    protected static T Get<T>(string name) => Get(name).GetComponent<T>();

    protected static string Text(string name) => Get<TextMeshProUGUI>(name).text;

    protected static bool CanPress(string name)
    {
        var b = Get<Button>(name);
        return b.gameObject.activeInHierarchy && b.enabled && b.interactable;
    }

    /// <summary>
    /// Finds the first active child of parent whose text equals text and clicks it by its
    /// "parent/child" path; First throws when no child matches.
    /// </summary>
    protected static void Press(string parent, string text) => Click(parent + "/" + Engine.ActiveObjects
        .First(o => o.transform.parent == Get(parent).transform && o.GetComponent<TextMeshProUGUI>()?.text == text).name);

    protected static void ReplayNextAndMenu(int scene, int next)
    {
        Wait(1.1f);
        Click("replayButtons[0]");
        Assert.Equal(scene, Scene);
        Click("nextButton");
        Assert.Equal(next, Scene);
        Load(scene);
        Click("menuButton");
        Assert.Equal(2, Scene);
    }

    protected static int Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;

    /// <summary>
    /// Keeps the reports that start with the kind and a space, and strips that prefix, so "sound
    /// elma" read as Reported("sound") gives "elma".
    /// </summary>
    protected static string[] Reported(string kind) => Engine.reports.Where(r => r.StartsWith(kind + " ")).Select(r => r.Substring(kind.Length + 1)).ToArray();

    protected static void NoErrors() => Assert.Empty(Reported("error"));
}
