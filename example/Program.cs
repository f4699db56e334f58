// The example plays the engine's part: it builds the scene the engine would load, enters the flow
// and runs frames, keys and GUI signals read from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameDefines;
using LitJson;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        // The scene is built before the flow starts, so the screens already exist when the flow
        // enters its first location.
        List<GameObject> scene = BuildScene();
        // The first argument names the starting location. Without one, the flow's "start" entry is
        // used.
        Facades<FlowFacade>.Instance.Start(args.Length > 0 ? args[0] : null);
        // The layout stays null if no screen was found for the first location. That also happens
        // when no screen registered, because then the layout facade is first made by this check,
        // after the flow has started.
        if (Facades<GUILayoutFacade>.Instance.layout == null)
            return;

        string line;
        // Commands are read until input ends, the quit command is given, or the application asks
        // to quit.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            // Repeated spaces give no empty words. An empty line gives an empty command and prints
            // the usage.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string command = words.Length > 0 ? words[0] : "";
            // The shown screen is read again for every command, since a signal may follow a link
            // to another screen.
            GameObject screen = Facades<GUILayoutFacade>.Instance.layout.gameObject;
            if (command == "quit")
                break;
            else if (command == "frames" && words.Length == 2)
                RunFrames(scene, int.Parse(words[1]));
            else if (command == "key" && words.Length == 2)
                Input.SetKey(Enum.Parse<KeyCode>(words[1], true), true);
            else if (command == "signal" && words.Length >= 2)
                (words.Length > 2 ? scene.First(o => o.name == words[2]) : screen).SendMessage("OnSignal_" + words[1]);
            else if (command == "show")
                Show(screen.transform);
            else
                Console.WriteLine("commands: frames N | key NAME | signal NAME [OBJECT] | show | quit");
        }
    }

    /// <summary>
    /// Runs frames of 1/30 s; keys held by the key command are released after the first.
    /// </summary>
    public static void RunFrames(List<GameObject> scene, int count)
    {
        Time.deltaTime = 1f / 30f;
        for (int i = 0; i < count; i++)
        {
            // A copy of the list is walked, so the scene list itself is not enumerated while
            // updates run.
            foreach (GameObject o in scene.ToList())
                o.SendMessage("Update");
            foreach (KeyCode key in Enum.GetValues<KeyCode>())
                Input.SetKey(key, false);
        }
    }

    static void Show(Transform parent, string path = "")
    {
        // Children are walked depth first, and the path gathers ancestor names, as in
        // "LevelSelect/Level1/".
        foreach (Transform child in parent)
        {
            GUIEd_Object gui = child.GetComponent<GUIEd_Object>();
            if (gui != null)
                Console.WriteLine("  {0}{1}: visible={2} text=\"{3}\" alpha={4}", path, gui.name, gui.visible, gui.guiText,
                    gui.imageData != null ? gui.imageData.alphaInShader : gui.alphaInShader);
            // The walk goes into every child, not only GUI ones, so GUI objects under plain
            // children are still printed.
            Show(child, path + child.name + "/");
        }
    }

    /// <summary>
    /// Builds the scene: a running game with its player and mobile input, the sound managers, and a
    /// screen for each layout of the flow with its GUI objects; then calls Start on every object.
    /// </summary>
    public static List<GameObject> BuildScene()
    {
        List<GameObject> scene = new List<GameObject>();

        GameObject game = Add(scene, new GameObject("RunningGame"));
        RunningGameController controller = game.AddComponent<RunningGameController>();
        controller._player = game.AddComponent<Player>();
        controller._input = game.AddComponent<SimpleInput_Mobile>();
        controller._playerActor = EActorSpawnable.REBEL_PILOT;

        GameObject sound = Add(scene, new GameObject("Sound"));
        sound.AddComponent<SFXTriggerManager>();
        sound.AddComponent<SoundManager>();

        TexturePack atlas = new TexturePack();
        // The frames are every actor name, each weapon's control frame and its "_Over" frame (for
        // example "Controls/Saber" and "Controls/Saber_Over"), and two running-control frames.
        atlas._frames = Enum.GetNames<EActorSpawnable>()
            .Concat(GlobalDefines._weaponPrefabNames.Values.SelectMany(w => new[] { "Controls/" + w, "Controls/" + w + "_Over" }))
            .Concat(new[] { "ControlRunningMobile1", "ControlRunningMobile2" }).ToArray();

        JsonData locations = JsonLoader.data("flow")["locations"];
        // There is one screen per distinct layout: a location's "layout" value, or else its own
        // key. Locations that share a layout share one screen.
        foreach (string layout in locations.Keys.Select(l => locations[l].TryGet("layout")?.ToString() ?? l).Distinct())
        {
            GameObject screen = Add(scene, new GameObject(layout));
            screen.AddComponent<AudioSource>();
            // The controller type is found by name in the Game assembly, so layout "LevelSelect"
            // gives ScreenControllerLevelSelect.
            Fill(scene, screen.AddComponent(Type.GetType("ScreenController" + layout + ", Game")), atlas);
        }

        // First throws unless the flow has a LevelSelect layout.
        GameObject levelSelect = scene.First(o => o.name == "LevelSelect");
        LevelSelectButton.EState[] states = { LevelSelectButton.EState.ACTIVE, LevelSelectButton.EState.COMING_SOON };
        // This makes two buttons under the level select screen: Level1 active and Level2 coming
        // soon.
        for (int i = 0; i < states.Length; i++)
        {
            GameObject buttonObject = Add(scene, new GameObject("Level" + (i + 1)));
            buttonObject.transform.parent = levelSelect.transform;
            LevelSelectButton button = buttonObject.AddComponent<LevelSelectButton>();
            button._levelSelect = levelSelect.GetComponent<ScreenControllerLevelSelect>();
            button._levelName = buttonObject.name;
            button._state = states[i];
            Fill(scene, button, atlas);
        }

        // Start is sent only after every object exists, so each object can find the others.
        foreach (GameObject o in scene.ToList())
            o.SendMessage("Start");
        return scene;
    }

    static GameObject Add(List<GameObject> scene, GameObject o)
    {
        scene.Add(o);
        return o;
    }

    /// <summary>
    /// Gives each GUI field of the component a GUI object under it, named after the field (an
    /// array gets two), and each texture pack field the atlas.
    /// </summary>
    static void Fill(List<GameObject> scene, Component component, TexturePack atlas)
    {
        // Because of DeclaredOnly, fields inherited from a base class are not filled; for example,
        // ScreenBase's full-screen buttons are left unset.
        foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            // Leading underscores are dropped and the first letter is raised, so
            // "_fullScreenButton" becomes "FullScreenButton".
            string name = char.ToUpper(field.Name.TrimStart('_')[0]) + field.Name.TrimStart('_').Substring(1);
            if (type == typeof(TexturePack))
                field.SetValue(component, atlas);
            // The match is by type-name prefix, so GUIEd_RadialImage and GUIEd_Video fields are
            // filled as well.
            if (!type.Name.StartsWith("GUIEd_"))
                continue;
            if (!field.FieldType.IsArray)
            {
                field.SetValue(component, Gui(scene, component.transform, name, type));
                continue;
            }
            // An array field gets elements named with their index, such as "Buttons0" and
            // "Buttons1".
            Array items = Array.CreateInstance(type, 2);
            for (int i = 0; i < items.Length; i++)
                items.SetValue(Gui(scene, component.transform, name + i, type), i);
            field.SetValue(component, items);
        }
    }

    static Component Gui(List<GameObject> scene, Transform parent, string name, Type type)
    {
        GameObject o = Add(scene, new GameObject(name));
        o.transform.parent = parent;
        GUIEd_Object gui = o.AddComponent<GUIEd_Object>();
        // Every GUI object gets a GUIEd_Object. Any other GUIEd_ type is added beside it, and the
        // field receives that added component.
        return type == typeof(GUIEd_Object) ? gui : o.AddComponent(type);
    }
}
