// Stand-in for UnityEngine's GameObject, Component, Behaviour and Transform: a plain object tree with components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return m_GameObject.GetComponents<T>();
        }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                m_Enabled = value;
                if (this is MonoBehaviour b)
                    EngineHost.Sync(b);
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool m_Active = true, dontDestroy;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            EngineHost.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf
        {
            get { return m_Active; }
        }

        public bool activeInHierarchy
        {
            get { return m_Active && (transform.m_Parent is null || transform.m_Parent.gameObject.activeInHierarchy); }
        }

        // Awake / OnEnable run now if the object is active (after the builder while a scene is built).
        public T AddComponent<T>() where T : Component
        {
            var c = (T)Attach((Component)Activator.CreateInstance(typeof(T), true));
            if (c is MonoBehaviour b)
                EngineHost.Sync(b);
            return c;
        }

        internal Component Attach(Component c)
        {
            c.m_GameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b)
                EngineHost.behaviours.Add(b);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return default;
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component c in components)
                if (c is T t)
                    found.Add(t);
            return found.ToArray();
        }

        public void SetActive(bool value)
        {
            if (m_Active == value)
                return;
            m_Active = value;
            EngineHost.SyncTree(this);
        }
    }

    // Positions, scales and angles are plain stored values (a child does not follow its parent).
    public class Transform : Component
    {
        internal Transform m_Parent;
        internal readonly List<Transform> children = new List<Transform>();

        internal Transform()
        {
        }

        [field: SerializeField] public Vector3 position { get; set; }
        [field: SerializeField] public Vector3 localScale { get; set; } = Vector3.one;
        /// <summary>
        /// Angles come back as they were set, so -90 stays -90; Unity derives eulerAngles from the
        /// rotation and returns 270.
        /// </summary>
        [field: SerializeField] public Vector3 eulerAngles { get; set; }

        public Transform parent
        {
            get { return m_Parent; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform parent)
        {
            bool wasActive = gameObject.activeInHierarchy;
            m_Parent?.children.Remove(this);
            m_Parent = parent;
            parent?.children.Add(this);
            if (wasActive != gameObject.activeInHierarchy)
                EngineHost.SyncTree(gameObject);
        }

        public void SetAsFirstSibling()
        {
            SetSiblingIndex(0);
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        public void SetSiblingIndex(int index)
        {
            // A root transform keeps its place here; Unity also reorders root objects within the
            // scene.
            if (m_Parent is null)
                return;
            List<Transform> list = m_Parent.children;
            list.Remove(this);
            list.Insert(Math.Clamp(index, 0, list.Count), this);
        }
    }
}
