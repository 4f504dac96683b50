// Stand-in for the Unity engine: objects, components, transforms and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class HideInInspector : Attribute { }

    public class Header : Attribute
    {
        public Header(string header) { }
    }

    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            // Casts to GameObject, so passing a component throws InvalidCastException here,
            // whereas Unity's Destroy removes that component.
            PlayerLoop.destroying.Add((GameObject)obj);
        }

        // a copy of the object, its components and children, that runs as any new object
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            GameObject copy = Copy(original, parent);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            PlayerLoop.Refresh(copy.Tree());
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components)
            {
                // MemberwiseClone copies fields as they are, so a copied component still
                // references the original's objects, whereas Unity points references inside the
                // copied hierarchy at the copies.
                copy.components.Add(component.CopyTo(copy));
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }
        internal List<Component> components = new List<Component>();
        internal bool inScene = true;
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            PlayerLoop.objects.Add(this);
        }

        public bool activeInHierarchy => inScene && !destroyed && activeSelf
            && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal List<GameObject> Tree()
        {
            List<GameObject> tree = new List<GameObject> { this };
            foreach (Transform child in transform.children)
            {
                tree.AddRange(child.gameObject.Tree());
            }
            return tree;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            PlayerLoop.Refresh(Tree());
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            PlayerLoop.Refresh(new List<GameObject> { this });
            return component;
        }

        /// <summary>
        /// The transform is kept outside components, so GetComponent&lt;Transform&gt;() gives null
        /// here, unlike Unity.
        /// </summary>
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public static GameObject Find(string name)
        {
            return PlayerLoop.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return PlayerLoop.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
            {
                PlayerLoop.Send(behaviour, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponents<T>() => gameObject.GetComponents<T>();

        internal virtual Component CopyTo(GameObject obj)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = obj;
            return copy;
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 localEulerAngles
        {
            set => localRotation = Quaternion.Euler(value);
        }

        internal Vector3 lossyScale
        {
            get
            {
                Vector3 p = parent == null ? Vector3.one : parent.lossyScale;
                return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Matches only a direct child's exact name, while Unity's Transform.Find also follows
        /// paths such as a/b.
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

        /// <summary>
        /// Keeps local position, rotation and scale, so the world pose changes with the new parent,
        /// while Unity's SetParent keeps the world pose by default.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            position += relativeTo == Space.Self ? rotation * translation : translation;
        }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.Self)
            {
                localRotation = localRotation * Quaternion.Euler(eulers);
            }
            else
            {
                rotation = Quaternion.Euler(eulers) * rotation;
            }
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal double resumeAt;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Treated like any other yield, so the coroutine resumes in the next frame, while Unity
    /// resumes it at the end of the current frame.
    /// </summary>
    public class WaitForEndOfFrame { }

    public class MonoBehaviour : Component
    {
        internal bool awoken, enabledNow, started;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { routine = routine };
            coroutines.Add(coroutine);
            PlayerLoop.Resume(this, coroutine);
            return coroutine;
        }

        internal override Component CopyTo(GameObject obj)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CopyTo(obj);
            copy.awoken = copy.enabledNow = copy.started = false;
            copy.coroutines = new List<Coroutine>();
            return copy;
        }
    }
}
