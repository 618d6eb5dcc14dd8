// Stand-in for the Unity engine, not the real one: UnityEngine.Object with its names, Instantiate
// (a copy of the whole hierarchy, its inner references pointed at the copies) and Destroy (at the
// end of the frame; from then on the object compares equal to null and tests false).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b)
            {
                return !a && !b;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Component
        {
            T copy = Copy(original);
            copy.transform.SetParent(parent, original.transform.localPosition, original.transform.localRotation);
            return copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
        {
            T copy = Copy(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj)
        {
            Engine.destroyed.Add(obj);
        }

        static T Copy<T>(T original) where T : Component
        {
            var copies = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            original.gameObject.CopyHierarchy(copies);
            foreach (Object copy in copies.Values)
            {
                if (copy is Component component && !(copy is Transform))
                {
                    component.PointAtCopies(copies);
                }
            }
            return (T)copies[original];
        }

        /// <summary>
        /// Fields that refer to an object of the copied hierarchy, alone or in a list, are pointed
        /// at its copy; other references stay.
        /// </summary>
        internal void PointAtCopies(Dictionary<Object, Object> copies)
        {
            for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(this);
                    if (value is Object obj)
                    {
                        field.SetValue(this, copies.GetValueOrDefault(obj, obj));
                    }
                    else if (value is IList list && field.FieldType.IsGenericType)
                    {
                        IList copy = (IList)Activator.CreateInstance(field.FieldType);
                        foreach (object item in list)
                        {
                            copy.Add(item is Object o ? copies.GetValueOrDefault(o, o) : item);
                        }
                        field.SetValue(this, copy);
                    }
                }
            }
        }
    }
}
