using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GameDefines;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets the example's scene, built anew after the game's singletons are cleared, and the
/// log printed while it runs.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly List<GameObject> _scene;
    private readonly StringWriter _log = new StringWriter();
    private readonly TextWriter _console = Console.Out;

    protected SceneTest()
    {
        ClearInstances(typeof(Facades<FlowFacade>), typeof(Facades<GUILayoutFacade>), typeof(Facades<TrackingFacade>),
            typeof(GameController), typeof(SFXTriggerManager), typeof(SoundManager), typeof(PlayerData));
        PlayerPrefs.DeleteAll();
        GlobalDefines._pSide = ESide.LIGHT;
        Application.quitRequested = false;
        Console.SetOut(_log);
        _scene = Program.BuildScene();
    }

    public void Dispose()
    {
        Console.SetOut(_console);
        foreach (KeyCode key in Enum.GetValues<KeyCode>())
            Input.SetKey(key, false);
    }

    protected static void ClearInstances(params Type[] types)
    {
        foreach (Type type in types)
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                if (!field.IsLiteral)
                    field.SetValue(null, null);
    }

    protected string Log { get { return _log.ToString(); } }

    protected static FlowFacade Flow { get { return Facades<FlowFacade>.Instance; } }

    protected static ScreenBase Layout { get { return Facades<GUILayoutFacade>.Instance.layout; } }

    /// <summary>
    /// The component T of the first scene object of that name that has one.
    /// </summary>
    protected T Get<T>(string name) where T : class
    {
        return _scene.Where(o => o.name == name).Select(o => o.GetComponent<T>()).First(c => c != null);
    }

    protected void Signal(string objectName, string signal, object arg = null)
    {
        _scene.First(o => o.name == objectName).SendMessage("OnSignal_" + signal, arg);
    }

    protected void Frames(int count)
    {
        Program.RunFrames(_scene, count);
    }

    /// <summary>
    /// Holds the key for the next frame, as the example's key command does.
    /// </summary>
    protected void PressKey(KeyCode key)
    {
        Input.SetKey(key, true);
        Frames(1);
    }

    /// <summary>
    /// Makes a game controller of that type the running game.
    /// </summary>
    protected T StartGame<T>() where T : GameController
    {
        GameObject game = new GameObject(typeof(T).Name);
        _scene.Add(game);
        T controller = game.AddComponent<T>();
        controller._player = game.AddComponent<Player>();
        controller._input = game.AddComponent<SimpleInput_Mobile>();
        return controller;
    }
}
