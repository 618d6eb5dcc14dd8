using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes as its commands do: loads a scene, holds keys for some game time,
/// and keeps the sounds that were printed.
/// </summary>
static class Play
{
    static readonly StringWriter output = new StringWriter();
    static readonly List<EnemySpawner> spawners = new List<EnemySpawner>();

    static Play()
    {
        Scenes.Register();
        Console.SetOut(output);
    }

    public static string Sounds => output.ToString();

    /// <summary>
    /// Loads the scene; the spawners of MainScene are switched off unless asked for.
    /// </summary>
    public static void Load(string scene, bool withSpawners = false)
    {
        Time.timeScale = 1;
        Engine.FrameTime = 0.02f;
        SceneManager.LoadScene(scene);
        Engine.Run(0);
        spawners.Clear();
        spawners.AddRange(Engine.Components<EnemySpawner>());
        spawners.ForEach(spawner => spawner.gameObject.SetActive(withSpawners));
        output.GetStringBuilder().Clear();
    }

    public static void Hold(float seconds, params KeyCode[] keys)
    {
        foreach (KeyCode key in keys)
        {
            Input.Press(key);
        }
        Engine.Run(seconds);
        foreach (KeyCode key in keys)
        {
            Input.Release(key);
        }
    }

    public static T Find<T>()
    {
        return Engine.Components<T>()[0];
    }

    public static PlayerController Player => Find<PlayerController>();

    /// <summary>
    /// A copy of the scene's own enemy prefab of that kind, chasing the player.
    /// </summary>
    public static T Enemy<T>(float x, float y = 0) where T : EnemyBasic
    {
        T prefab = (T)spawners.Find(spawner => spawner.enemy.GetType() == typeof(T)).enemy;
        T enemy = UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
        enemy.player = Player;
        return enemy;
    }
}
