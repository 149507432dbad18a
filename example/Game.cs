// The host's part: runs frames of 1/60 s, turns keys into input, clicks UI buttons and reports.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Game
{
    public const float Frame = 1f / 60;
    static List<string> scenes = new List<string>();
    static string held = "";

    /// <summary>Clears the world and opens the Main Menu.</summary>
    public static void Start()
    {
        Engine.Reset();
        scenes.Clear();
        held = "";
        Scenes.Register();
        SceneManager.LoadScene("Main Menu");
        Run(Frame);
    }

    /// <summary>From the Main Menu into the level, with Day0 loaded and started.</summary>
    public static void StartLevel()
    {
        Start();
        Run(0.1f);
        Click("LoadMainLevel");
        Run(0.1f);
    }

    /// <summary>Lets go of held keys and runs frames for some seconds.</summary>
    public static void Run(float seconds)
    {
        Release("");
        Frames(seconds);
    }

    static void Frames(float seconds)
    {
        for (int i = (int)Math.Round(seconds / Frame); i > 0 && !Application.quitRequested; i--)
        {
            Engine.Step(Frame);
            foreach (string s in scenes.Except(SceneManager.loadedScenes)) Console.WriteLine("Scene unloaded: " + s);
            foreach (string s in SceneManager.loadedScenes.Except(scenes)) Console.WriteLine("Scene loaded: " + s);
            scenes = SceneManager.loadedScenes.ToList();
        }
    }

    /// <summary>
    /// Holds keys ("w", "shift+w", "mouse0", "e"...) together for some seconds. They stay held until the
    /// next command, so "hold mouse1 1" then "hold mouse1+mouse0 0.1" keeps mouse1 down throughout.
    /// </summary>
    public static void Hold(string keys, float seconds)
    {
        keys = keys.ToLowerInvariant();
        Release(keys);
        SetKeys(keys, true);
        held = keys;
        Frames(seconds);
    }

    /// <summary>One frame down, one frame up.</summary>
    public static void Press(string key)
    {
        Hold(key, Frame);
        Run(Frame);
    }

    static void Release(string keep)
    {
        foreach (string key in held.Split('+', StringSplitOptions.RemoveEmptyEntries))
            if (!keep.Split('+').Contains(key)) SetKeys(key, false);
        held = "";
    }

    static void SetKeys(string keys, bool down)
    {
        foreach (string key in keys.Split('+'))
        {
            if (key == "w" || key == "s") Input.SetAxis("Vertical", down ? (key == "w" ? 1 : -1) : 0);
            else if (key == "a" || key == "d") Input.SetAxis("Horizontal", down ? (key == "d" ? 1 : -1) : 0);
            else if (key.StartsWith("mouse")) Input.SetMouseButton(key[5] - '0', down);
            else Input.SetKey(key == "shift" ? KeyCode.LeftShift : Input.KeyOf(key), down);
        }
    }

    /// <summary>Moves the mouse by (dx, dy) each frame for half a second.</summary>
    public static void Look(float dx, float dy)
    {
        Input.SetAxis("Mouse X", dx);
        Input.SetAxis("Mouse Y", dy);
        Run(0.5f);
        Input.SetAxis("Mouse X", 0);
        Input.SetAxis("Mouse Y", 0);
    }

    public static void Scroll(float value)
    {
        Input.SetAxis("Mouse ScrollWheel", value);
        Run(Frame);
        Input.SetAxis("Mouse ScrollWheel", 0);
    }

    /// <summary>A UI button: calls the public method on the active script that has it.</summary>
    public static bool Click(string method)
    {
        foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (m == null) continue;
            m.Invoke(script, null);
            return true;
        }
        Console.WriteLine("No button calls " + method);
        return false;
    }

    /// <summary>The component on the active object with this name.</summary>
    public static T Get<T>(string objectName) => GameObject.Find(objectName).GetComponent<T>();

    public static string Status()
    {
        string text = "scenes: " + string.Join(", ", SceneManager.loadedScenes);
        GameObject master = GameObject.Find("MasterLogic");
        if (master == null) return text;
        var stats = master.GetComponent<PlayerStats>();
        var inv = master.GetComponent<PlayerInventory>();
        Transform weapons = GameObject.Find("WeaponList").transform;
        string weapon = "none";
        foreach (Transform w in weapons) if (w.gameObject.activeSelf) weapon = w.name.Replace("(Clone)", "");
        return text + $" | day {Get<DayTrackerLogic>("DayTrackerLogic").currentDay} | clock {master.GetComponent<LightingManager>().TimeOfDay:0.00}"
            + $" | position {GameObject.Find("Player").transform.position}\n"
            + $"health {stats.health:0.#} | stamina {stats.stamina:0.#} | hunger {stats.hunger:0.#} | thirst {stats.thirst:0.#}\n"
            + $"wood {inv.woodAmount} | stone {inv.stoneAmount} | arrows {inv.arrowAmount} | raw meat {inv.rawMeatAmount} | cooked meat {inv.cookedMeatAmount}"
            + $" | water {inv.waterAmount} | spears {inv.spearCount} | flashlight {inv.flashlight} | canteen {inv.canteen} | rifle {inv.rifle}"
            + $" | ammo {inv.rifleAmmoAmount} | clip {inv.rifleClip} | pickaxe {inv.pickaxe} | radio {inv.radio}\nweapon: {weapon}";
    }
}
