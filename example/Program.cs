// Plays the engine's part: it lays out each level as its scene would, then reads commands from
// standard input, one a line, and runs frames of a fixed step. The README lists the commands.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
    const float Step = 0.02f;
    /// <summary>
    /// Passed as the value of a click that names no value; a handler without a parameter gets
    /// nothing, since Engine.Call passes a value only to methods that take one.
    /// </summary>
    static readonly AudioClip ButtonSound = new AudioClip { name = "ButtonSound" };
    // The script whose handlers the level's buttons call.
    static MonoBehaviour buttons;
    /// <summary>
    /// Set only when main_scene is laid out, and passed to every enter, stay and exit whatever
    /// level is loaded.
    /// </summary>
    static Collider player;
    /// <summary>
    /// Set by the quitting event; it ends the command loop and cuts short any frames Run still has
    /// left.
    /// </summary>
    static bool quit;

    static void Main(string[] args)
    {
        // Must be set before the first load, because LoadLevel empties the level and lays it out
        // only through this callback.
        Application.onLoadLevel = Lay;
        Application.quitting += () => quit = true;
        Application.LoadLevel(args.Length > 0 ? args[0] : "MainMenu");
        Engine.Frame(Step);
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            // Dropping empty entries makes runs of spaces harmless and turns a blank line into
            // zero words, which is skipped silently.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (words.Length > 0 && !Do(words))
                {
                    Console.WriteLine("no such command, button or zone here: " + line);
                }
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidCastException)
            {
                Console.WriteLine("not a value for that: " + line);
            }
        }
    }

    static bool Do(string[] w)
    {
        GameObject zone = w.Length > 1 ? GameObject.Find(w[1]) : null;
        // Only a public method of the level's button script counts; with no such script, as in
        // main_scene, every click is refused.
        MethodInfo handler = w.Length > 1 && buttons != null ? buttons.GetType().GetMethod(w[1]) : null;
        switch (w[0])
        {
            // A case whose when-clause fails falls to default, so "wait" with no number is
            // reported as no such command.
            case "wait" when w.Length == 2:
                Run(float.Parse(w[1], CultureInfo.InvariantCulture), Step, null, null);
                return true;
            case "key" when w.Length == 2:
                Engine.Frame(Step, w[1]);
                return true;
            case "click" when handler != null:
                ParameterInfo[] parameters = handler.GetParameters();
                // With a third word and a parameter, the word is converted to that parameter's
                // type in the invariant culture, so "0.5" is one half everywhere; otherwise the
                // button sound is passed.
                object value = w.Length > 2 && parameters.Length > 0 ? Convert.ChangeType(w[2], parameters[0].ParameterType, CultureInfo.InvariantCulture) : ButtonSound;
                buttons.gameObject.SendMessage(w[1], value);
                break;
            case "enter" when zone != null:
                zone.SendMessage("OnTriggerEnter", player);
                break;
            case "stay" when zone != null && w.Length == 3:
                Run(float.Parse(w[2], CultureInfo.InvariantCulture), Step, zone, player);
                return true;
            case "exit" when zone != null:
                zone.SendMessage("OnTriggerExit", player);
                break;
            default:
                return false;
        }
        // One frame after a click, enter or exit lets its effects run, including Awake and Start
        // of any level the handler loaded.
        Engine.Frame(Step);
        return true;
    }

    /// <summary>
    /// Frames of the given step for the given seconds; with a zone, the collider stays in it through them.
    /// </summary>
    public static void Run(float seconds, float step, GameObject zone, Collider other)
    {
        // The frame count is seconds over step rounded to a whole number, so "wait 1" runs 1 /
        // 0.02 = 50 frames; a quit stops it between frames.
        for (int i = 0; i < Math.Round(seconds / step) && !quit; i++)
        {
            Engine.Frame(step);
            if (zone != null)
            {
                zone.SendMessage("OnTriggerStay", other);
            }
        }
    }

    /// <summary>
    /// Lays out the level's objects as its scene would, each level with a main camera.
    /// </summary>
    public static void Lay(string level)
    {
        // A camera tagged MainCamera, which Camera.main looks up.
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        // Cleared so that a level with no button script refuses clicks instead of reaching the
        // previous level's script.
        buttons = null;
        if (level == "MainMenu")
        {
            Menu menu = new GameObject("Menu").AddComponent<Menu>();
            menu.exitImage = Hidden("ExitImage").AddComponent<Image>();
            menu.background = new GameObject("Background").AddComponent<Image>();
            menu.removeads = new GameObject("RemoveAds");
            buttons = menu;
        }
        else if (level == "GameOver")
        {
            MainMenu end = new GameObject("MainMenu").AddComponent<MainMenu>();
            end.rateUsDialogue = Hidden("RateUs");
            end.NextButton = new GameObject("Next");
            end.removeAds = new GameObject("RemoveAds");
            buttons = end;
        }
        else if (level == "main_scene")
        {
            GameObject bike = new GameObject("Player") { tag = "Player" };
            player = bike.AddComponent<Collider>();
            // Disabled, so Engine.Frame gives it no Start or Update until something enables it.
            bike.AddComponent<BikeControl>().enabled = false;
            new GameObject("Countdown").AddComponent<TimeCounter>().player = bike;
            TimeCounterGame timer = new GameObject("Timer").AddComponent<TimeCounterGame>();
            timer.timeText = timer.gameObject.AddComponent<Text>();
            timer.timeText.text = "0:00";
            Reached pickup = Hidden("pickup").AddComponent<Reached>();
            pickup.player = bike;
            pickup.box = Hidden("Box");
            pickup.loadingBar = Hidden("LoadingBar");
            pickup.nextPosition = Hidden("NextTarget").transform;
            pickup.itemPicked = Hidden("ItemPicked").AddComponent<Image>();
            pickup.itemPicked.gameObject.AddComponent<Animation>();
            new GameObject("start").AddComponent<StartPosition>().nextPosition = pickup.transform;
        }
        else if (level == "AdTest")
        {
            buttons = new GameObject("AdTest").AddComponent<MopubTestingScript>();
        }
    }

    /// <summary>
    /// The object stays in the level list, but while inactive Find skips it and its scripts get no
    /// frames.
    /// </summary>
    static GameObject Hidden(string name)
    {
        GameObject o = new GameObject(name);
        o.SetActive(false);
        return o;
    }
}
