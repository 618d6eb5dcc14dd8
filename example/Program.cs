/*
 * Drives the game from standard input. Main registers the scene builders, loads the menu and calls
 * Engine.Run(0), which builds the pending scene but runs no frame, and then reads lines until
 * input ends. Each line goes to Scenes.Click or to Hold, and only a line that succeeded prints
 * Status, which reads what the scene's scripts show.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The example host: starts at MainMenu and reads one command a line. "KEY... SECONDS" holds the
/// keys for that much game time, "click NAME" clicks a button on screen; after each line it prints
/// what the screen shows.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // The handler ends the process, so once the game quits nothing more is read.
        Application.quitting += () =>
        {
            Console.WriteLine("quit");
            Environment.Exit(0);
        };
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        Engine.Run(0);
        Console.WriteLine(Status());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Repeated spaces give no empty words, and a blank line gives none and is skipped.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            if (words[0] == "click")
            {
                if (words.Length != 2 || !Scenes.Click(words[1]))
                {
                    Console.WriteLine("no button " + string.Join(" ", words, 1, words.Length - 1) + " on screen");
                    continue;
                }
            }
            else if (!Hold(words))
            {
                continue;
            }
            Console.WriteLine(Status());
        }
    }

    static bool Hold(string[] words)
    {
        // The last word is the time, parsed with the invariant culture; a line of just "1" presses
        // nothing and lets one second pass.
        if (!float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            Console.WriteLine("a line is KEY... SECONDS or click NAME");
            return false;
        }
        var keys = new List<KeyCode>();
        for (int i = 0; i < words.Length - 1; i++)
        {
            // Enum.TryParse also accepts digit strings as enum values, so numeric words are
            // rejected here; names must match the enum's case.
            if (!Enum.TryParse(words[i], out KeyCode key) || int.TryParse(words[i], out _))
            {
                Console.WriteLine("unknown key " + words[i]);
                return false;
            }
            keys.Add(key);
        }
        // Every word is checked before any key goes down, so a bad word leaves no key held; "Q
        // 0.5" holds Q for 25 frames of 0.02 s.
        keys.ForEach(Input.Press);
        Engine.Run(seconds);
        keys.ForEach(Input.Release);
        return true;
    }

    static string Status()
    {
        // Each scene builder adds a FadeOut, so index 0 exists; the alpha of its overlay is
        // printed.
        string status = SceneManager.GetActiveScene().name + " fade " + Engine.Components<FadeOut>()[0].GetComponent<SpriteRenderer>().color.a.ToString("0.00");
        if (SceneManager.GetActiveScene().name != "MainScene")
        {
            return status;
        }
        status += " | health " + Text<UIPlayerHealth>() + " stamina " + Text<UIPlayerStamina>() + " exp " + Text<UIPlayerExperience>();
        foreach (UIAbilityDisplay display in Engine.Components<UIAbilityDisplay>())
        {
            status += " | " + display.name[^1] + " " + display.cost.text + " " + display.cooldown.text;
        }
        List<PlayerController> players = Engine.Components<PlayerController>();
        // Engine.Components skips destroyed and inactive objects, so an empty list means no player
        // object is left.
        status += players.Count == 0 ? " | dead" : " | at " + Position(players[0].transform);
        // Enemy templates sit under the inactive Prefabs holder and are not listed; only bars of
        // spawned enemies are.
        foreach (FloatingHealthBar bar in Engine.Components<FloatingHealthBar>())
        {
            status += " | " + bar.referenceTransform.name + " " + bar.slider.value.ToString("0.00") + " at " + Position(bar.referenceTransform);
        }
        status += " | corpses " + Engine.Components<CorpseRemover>().Count;
        foreach (AbilityButton button in Engine.Components<AbilityButton>())
        {
            status += " | pick " + button.name[^1] + ": " + button.abilityName.text + ", " + button.cost.text + ", " + button.cooldown.text;
        }
        return status;
    }

    static string Text<T>() where T : Component
    {
        return Engine.Components<T>()[0].GetComponent<TMP_Text>().text;
    }

    static string Position(Transform transform)
    {
        return transform.position.x.ToString("0.0", CultureInfo.InvariantCulture) + "," + transform.position.y.ToString("0.0", CultureInfo.InvariantCulture);
    }
}
