// Stand-in for the Unity engine, not the real one: GameObject with its components, layer and
// active state.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public int layer;
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;

        public Transform transform => (Transform)components[0];

        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Only the flag changes here; Unity's SetActive also calls OnEnable or OnDisable on
            // the components.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // The component is only created and listed here; Unity would call Awake and OnEnable
            // at once, while here nothing runs until a later frame calls Start.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T t)
                {
                    found.Add(t);
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// Its own components and those of its active descendants.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>(GetComponents<T>());
            foreach (Transform child in transform.children)
            {
                if (child.gameObject.activeSelf)
                {
                    found.AddRange(child.gameObject.GetComponentsInChildren<T>());
                }
            }
            return found.ToArray();
        }

        internal GameObject CopyHierarchy(Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name) { layer = layer, activeSelf = activeSelf };
            copies[this] = copy;
            copies[transform] = copy.transform;
            foreach (Component component in components)
            {
                if (!(component is Transform))
                {
                    Component componentCopy = component.Copy();
                    componentCopy.gameObject = copy;
                    copy.components.Add(componentCopy);
                    copies[component] = componentCopy;
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.CopyHierarchy(copies).transform.SetParent(copy.transform, child.localPosition, child.localRotation);
            }
            return copy;
        }

        internal void DestroyNow()
        {
            destroyed = true;
            foreach (Component component in components)
            {
                component.destroyed = true;
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.DestroyNow();
            }
            transform.parent?.children.Remove(transform);
            Engine.objects.Remove(this);
        }
    }
}
