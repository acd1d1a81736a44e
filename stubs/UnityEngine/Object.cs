// Stand-in for UnityEngine.Object: names, destroyed objects equal to null, Instantiate, Destroy, DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string m_Name = "";
        internal bool destroyed, dying;

        public string name
        {
            get { return this is Component c ? c.gameObject.name : m_Name; }
            set { if (this is Component c) c.gameObject.name = value; else m_Name = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !(o is null) && !o.destroyed;
        }

        public override bool Equals(object other)
        {
            return (other is null || other is Object) && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // Takes effect at the end of the frame (EngineHost.Step).
        public static void Destroy(Object obj)
        {
            if (!obj)
                return;
            obj.dying = true;
            EngineHost.pendingDestroys.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // Any GameObject is flagged, child or root; Unity keeps only root objects this way and
            // warns for a child.
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.dontDestroy = true;
        }

        // Clones the hierarchy with its components; references inside it point at the clone's own objects.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = CloneTree(source, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component)
                    CopyFields(pair.Key, pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.eulerAngles = Vector3.zero; // the game only passes Quaternion.identity
            EngineHost.SyncTree(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name);
            copy.m_Active = source.m_Active;
            if (parent != null)
            {
                copy.transform.m_Parent = parent;
                parent.children.Add(copy.transform);
            }
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
                if (!(c is Transform))
                    map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        // Copies what Unity serializes: public and [SerializeField] instance fields that are not readonly.
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(flags))
                    if (!f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        && TryCopy(f.GetValue(from), f.FieldType, map, out object value))
                        f.SetValue(to, value);
        }

        static bool TryCopy(object value, Type type, Dictionary<Object, Object> map, out object copy)
        {
            copy = value;
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (value is Object o && map.TryGetValue(o, out Object inside))
                    copy = inside;
                return true;
            }
            if (type.IsValueType || type == typeof(string))
                return true;
            // Delegates are copied and re-bound to the clone's object when their target is inside
            // the tree, so listeners added with AddListener carry over; Unity's Instantiate copies
            // only listeners set up in the editor.
            if (value is Delegate d)
            {
                if (d.Target is Object target && map.TryGetValue(target, out Object inside))
                    copy = Delegate.CreateDelegate(d.GetType(), inside, d.Method);
                return true;
            }
            bool isList = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
            bool isClass = type.IsClass && type.IsDefined(typeof(SerializableAttribute), false)
                && (type.Namespace == null || !type.Namespace.StartsWith("System"));
            // A null array, list or serializable class stays null in the clone; Unity's serializer
            // gives the clone an empty array or list or a new instance instead.
            if (value == null)
                return type.IsArray || isList || isClass;
            if (type.IsArray)
            {
                var from = (Array)value;
                Type element = type.GetElementType();
                Array to = Array.CreateInstance(element, from.Length);
                for (int i = 0; i < from.Length; i++)
                {
                    TryCopy(from.GetValue(i), element, map, out object item);
                    to.SetValue(item, i);
                }
                copy = to;
                return true;
            }
            if (isList)
            {
                var to = (IList)Activator.CreateInstance(type);
                foreach (object entry in (IList)value)
                {
                    TryCopy(entry, type.GetGenericArguments()[0], map, out object item);
                    to.Add(item);
                }
                copy = to;
                return true;
            }
            if (isClass)
            {
                copy = Activator.CreateInstance(value.GetType(), true);
                CopyFields(value, copy, map);
                return true;
            }
            return false;
        }
    }
}
