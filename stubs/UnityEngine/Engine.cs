// Stand-in for the Unity engine, not the real one: the frame loop that a host runs, in frames of
// 0.02 s unless the host sets another: Start for new behaviours, FixedUpdate and the physics step
// for each fixed step of game time that has passed, Update, invokes and coroutines, then the
// frame's destroys and a pending scene load.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        public static float FrameTime = 0.02f;
        static double fixedNow;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();

        public static void Run(float seconds)
        {
            SceneManagement.SceneManager.LoadPending();
            for (float run = 0; run < seconds - FrameTime / 2; run += FrameTime)
            {
                Frame();
            }
        }

        static void Frame()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.now += Time.deltaTime;
            Time.time = (float)Time.now;
            foreach (MonoBehaviour behaviour in Behaviours(false))
            {
                behaviour.started = true;
                behaviour.SendMessage("Start");
            }
            for (; fixedNow + Time.fixedDeltaTime < Time.now + 1e-6; fixedNow += Time.fixedDeltaTime)
            {
                foreach (MonoBehaviour behaviour in Behaviours(true))
                {
                    behaviour.SendMessage("FixedUpdate");
                }
                Physics2D.Step(Time.fixedDeltaTime);
            }
            foreach (MonoBehaviour behaviour in Behaviours(true))
            {
                behaviour.SendMessage("Update");
            }
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>())
            {
                foreach (Coroutine coroutine in behaviour.coroutines.ToArray())
                {
                    if (!behaviour.destroyed && !coroutine.done && coroutine.resumeAt <= Time.now + 1e-6)
                    {
                        coroutine.Step();
                    }
                }
                behaviour.coroutines.RemoveAll(coroutine => coroutine.done);
            }
            Input.EndFrame();
            foreach (Object obj in destroyed.ToArray())
            {
                if (obj is GameObject gameObject)
                {
                    gameObject.DestroyNow();
                }
                else if (obj is Component component)
                {
                    component.destroyed = true;
                    component.gameObject.components.Remove(component);
                }
            }
            destroyed.Clear();
            SceneManagement.SceneManager.LoadPending();
        }

        /// <summary>
        /// The enabled behaviours on active objects, those already started or those not yet.
        /// </summary>
        static List<MonoBehaviour> Behaviours(bool started)
        {
            return Components<MonoBehaviour>().FindAll(behaviour => behaviour.enabled && behaviour.started == started);
        }

        /// <summary>
        /// The components of one kind on the active objects of the scene.
        /// </summary>
        public static List<T> Components<T>()
        {
            var found = new List<T>();
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (!gameObject.destroyed && gameObject.activeInHierarchy)
                {
                    found.AddRange(gameObject.GetComponents<T>());
                }
            }
            return found;
        }

        internal static void Clear()
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                gameObject.DestroyNow();
            }
            destroyed.Clear();
            Physics2D.contacts.Clear();
        }
    }
}
