// Stand-in for the Unity engine, not the real one: scenes that the host registers by name and that
// LoadScene builds at the end of the frame, after destroying the scene's objects.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pending;
        static Scene active;

        public static void Register(string name, Action build)
        {
            scenes[name] = build;
        }

        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        internal static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            Engine.Clear();
            active = new Scene { name = pending };
            pending = null;
            scenes[active.name]();
        }
    }
}
