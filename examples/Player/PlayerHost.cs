// The host's part: scenes, frame loop and the typed commands that stand for the player's hands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using InControl;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives the engine from typed commands. Its only state is the pad device.
/// </summary>
public static class PlayerHost
{
    /// <summary>
    /// 60 frames per simulated second.
    /// </summary>
    public const float FrameTime = 1f / 60f;

    /// <summary>
    /// Time stepped after each command, so that what it started can play out.
    /// </summary>
    public const float SettleTime = 0.5f;

    /// <summary>
    /// Null until "pad attach" and set back to null by "pad detach".
    /// </summary>
    static InputDevice pad;

    /// <summary>
    /// Registers the scenes and opens MainScene, as the engine does at launch.
    /// </summary>
    public static void Start()
    {
        // The plugins are initialized and both scenes registered before the load. Run(SettleTime)
        // then lets the load and its first frames play out before any command is taken.
        PluginManager.Initialize();
        ZENVINIAHandler.Initialize();
        EngineHost.RegisterScene("MainScene", MainSceneLayout.Build);
        EngineHost.RegisterScene("GameScene", GameSceneLayout.Build);
        EngineHost.Call(() => SceneManager.LoadScene("MainScene"));
        Run(SettleTime);
    }

    public static void Stop()
    {
        EngineHost.Quit();
    }

    /// <summary>
    /// Steps the frame loop for the given seconds.
    /// </summary>
    public static void Run(float seconds)
    {
        // The 0.0001 tolerance stops rounding from adding a frame. For 0.5 seconds, thirty
        // additions of 1/60 can leave t a hair under 0.5, and a 31st step would run without it.
        // Input is updated after each step. Run(FrameTime) gives exactly one step; zero seconds
        // gives none.
        for (float t = 0f; t < seconds - 0.0001f; t += FrameTime)
        {
            EngineHost.Step(FrameTime);
            InputManager.Update();
        }
    }

    /// <summary>
    /// Runs one typed command; false on quit.
    /// </summary>
    public static bool Execute(string line)
    {
        // Empty entries are dropped, so repeated spaces do not shift the arguments. Blank lines
        // and lines starting with '#' do nothing.
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return true;
        }

        // Null when the command has no argument. "wait" with no number therefore fails in
        // float.Parse.
        string arg = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            // Only quit returns false. Wait, show, pad, unknown commands and hit or trigger with a
            // missing object return at once. The others break out to the settle step at the end.
            case "quit":
                return false;
            case "wait":
                Run(float.Parse(arg, CultureInfo.InvariantCulture));
                return true;
            case "show":
                Show();
                return true;
            case "tap":
                Tap(arg, words.Length > 2 ? words[2] : null);
                break;
            case "touch":
                // The button stays held until a release command.
                EngineHost.SetMouseButton(0, true);
                break;
            case "release":
                EngineHost.SetMouseButton(0, false);
                break;
            case "hit":
            case "trigger":
                // Both lookups run before the check, so both "not found" messages can print.
                GameObject player = LocalPlayer();
                GameObject other = Find(arg);
                if (player == null || other == null)
                {
                    return true;
                }

                if (words[0] == "hit")
                {
                    EngineHost.SendCollision(player, other);
                }
                else
                {
                    EngineHost.SendTrigger(player, other);
                }

                break;
            case "back":
                // Escape is held for exactly one frame, then released.
                EngineHost.SetKey(KeyCode.Escape, true);
                Run(FrameTime);
                EngineHost.SetKey(KeyCode.Escape, false);
                break;
            case "pause":
                EngineHost.Pause(true);
                break;
            case "resume":
                EngineHost.Pause(false);
                break;
            case "pad":
                Pad(arg);
                // Settles the pad input first; the selected button is printed only while the
                // highlight is shown.
                Run(SettleTime);
                MenuNavManager nav = UnityEngine.Object.FindObjectOfType<MenuNavManager>();
                if (nav != null && nav.buttonHighlight.activeSelf && nav.GetCurrentButton != null)
                {
                    Console.WriteLine("[Player] pad on " + nav.GetCurrentButton.name);
                }

                return true;
            default:
                Console.WriteLine("[Player] unknown command: " + words[0]);
                return true;
        }

        // Lets what the command started play out before the next one.
        Run(SettleTime);
        return true;
    }

    /// <summary>
    /// Calls a button's handler on the scene's scripts, as a tk2d button does: "Method" presses a shown
    /// button with that handler, or else looks in the scene controller first; "Type.Method" looks in
    /// that script; an argument is passed to a handler that takes an int or a string.
    /// </summary>
    static void Tap(string target, string argument)
    {
        string typeName = null;
        string method = target;
        // "GameManager.Restart" gives type GameManager and method Restart. A leading dot gives dot
        // 0, so the whole string stays the method name.
        int dot = target.LastIndexOf('.');
        if (dot > 0)
        {
            typeName = target.Substring(0, dot);
            method = target.Substring(dot + 1);
        }

        // The first active MenuNavButton whose handler matches, in AllObjects order.
        MenuNavButton button = EngineHost.AllObjects
            .Where(o => o.activeInHierarchy)
            .Select(o => o.GetComponent<MenuNavButton>())
            .FirstOrDefault(b => b != null && b.Handler == method);
        // A button is pressed only for a bare method name with no argument. Otherwise the handler
        // is found by reflection.
        if (button != null && typeName == null && argument == null)
        {
            EngineHost.Call(button.Activate);
            return;
        }

        // OrderBy is stable, so the two scene controllers come first and the other scripts keep
        // their AllObjects order.
        IEnumerable<MonoBehaviour> scripts = EngineHost.AllObjects
            .Where(o => o.activeInHierarchy)
            .SelectMany(o => o.GetComponents<MonoBehaviour>())
            .OrderBy(s => s is MainSceneController || s is GameManager ? 0 : 1);

        foreach (MonoBehaviour script in scripts)
        {
            if (typeName != null && script.GetType().Name != typeName)
            {
                continue;
            }

            // The first public instance method with that name and with no parameters, or with one
            // parameter when an argument was given.
            MethodInfo info = script.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == (argument == null ? 0 : 1));
            if (info == null)
            {
                continue;
            }

            // The argument is converted to the parameter's type with the invariant culture. For
            // example, "tap SetLevel 3" against an int parameter passes 3. Text that cannot be
            // converted throws.
            object[] args = argument == null ? new object[0] : new object[] { Convert.ChangeType(argument, info.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            EngineHost.Call(() => info.Invoke(script, args));
            return;
        }

        Console.WriteLine("[Player] no button handler: " + target);
    }

    static GameObject Find(string name)
    {
        // Only active objects; the first one with that name wins.
        GameObject obj = EngineHost.AllObjects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        if (obj == null)
        {
            Console.WriteLine("[Player] no object named " + name);
        }

        return obj;
    }

    /// <summary>
    /// The player that this device's touches drive.
    /// </summary>
    static GameObject LocalPlayer()
    {
        // The first controller that is not a ghost.
        PlayerController player = UnityEngine.Object.FindObjectsOfType<PlayerController>().FirstOrDefault(p => !p.IsGhost);
        if (player == null)
        {
            Console.WriteLine("[Player] no player in this scene");
            return null;
        }

        return player.gameObject;
    }

    static void Pad(string command)
    {
        // Every subcommand but attach needs a pad that is already attached.
        if (command != "attach" && pad == null)
        {
            Console.WriteLine("[Player] no pad attached");
            return;
        }

        switch (command)
        {
            case "attach":
                pad = new InputDevice("Pad");
                InputManager.AttachDevice(pad);
                return;
            case "detach":
                InputManager.DetachDevice(pad);
                pad = null;
                return;
            case "action":
                pad.PressAction1();
                return;
        }

        // Any word that is not up, down or left falls through to right.
        Vector2 dir = command == "up" ? Vector2.up : command == "down" ? Vector2.down : command == "left" ? Vector2.left : Vector2.right;
        pad.SetDirection(dir);
        // The direction is held for two frames, then released.
        Run(FrameTime * 2);
        pad.SetDirection(Vector2.zero);
    }

    /// <summary>
    /// Prints the texts of the active objects that are not scaled away, one "name: text" line each.
    /// </summary>
    public static void Show()
    {
        // Only the x scale is checked; an object scaled to zero on x is treated as hidden.
        foreach (GameObject obj in EngineHost.AllObjects.Where(o => o.activeInHierarchy && o.transform.lossyScale.x != 0f))
        {
            TextMesh text = obj.GetComponent<TextMesh>();
            if (text != null && !string.IsNullOrEmpty(text.text))
            {
                Console.WriteLine(obj.name + ": " + text.text.Replace("\n", " "));
            }
        }
    }
}
