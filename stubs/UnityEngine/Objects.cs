// Stand-in for the Unity engine's scene objects: GameObject with its components, Transform,
// Behaviour and MonoBehaviour. Not the engine; only what the game's scripts call, plus the
// messages the engine sends them (see Engine.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>The first component of type T on an active object of the scene, or null.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.activeInHierarchy && go.GetComponent<T>() is T found)
                    return found;
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            gameObject.SendMessage(methodName, options);
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        /// <summary>Changing it on an active object sends OnEnable or OnDisable.</summary>
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (this is MonoBehaviour behaviour && gameObject.activeInHierarchy && !Engine.loading)
                    Engine.Send(behaviour, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the routine to its first yield now; the frames resume it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine coroutine in Engine.coroutines)
            {
                if (coroutine.owner == this && coroutine.routine == routine)
                    coroutine.done = true;
            }
        }
    }

    public class GameObject : Object
    {
        public string name;
        public Transform transform { get; private set; }
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        /// <summary>A Transform comes first; a RectTransform among the types takes its place.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = (Transform)AddComponent(Array.Find(components, typeof(Transform).IsAssignableFrom) ?? typeof(Transform));
            foreach (Type type in components)
            {
                if (!typeof(Transform).IsAssignableFrom(type))
                    AddComponent(type);
            }
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>On an active object outside a scene load, Awake and OnEnable run at once.</summary>
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy && !Engine.loading)
                Engine.Awaken(behaviour);
            return component;
        }

        public T GetComponent<T>() where T : class => components.Find(c => c is T) as T;

        /// <summary>Sends OnEnable (after a first Awake) or OnDisable to every object whose
        /// active state in the hierarchy changes.</summary>
        public void SetActive(bool value)
        {
            var hierarchy = new List<GameObject>();
            transform.Collect(hierarchy);
            List<bool> wasActive = hierarchy.ConvertAll(go => go.activeInHierarchy);
            active = value;
            for (int i = 0; i < hierarchy.Count && !Engine.loading; i++)
            {
                if (hierarchy[i].activeInHierarchy == wasActive[i])
                    continue;
                foreach (MonoBehaviour behaviour in hierarchy[i].components.OfType<MonoBehaviour>().ToArray())
                {
                    if (!wasActive[i])
                        Engine.Awaken(behaviour);
                    else if (behaviour.enabled)
                        Engine.Send(behaviour, "OnDisable");
                }
            }
        }

        /// <summary>Calls the method on every MonoBehaviour of an active object, enabled or not.</summary>
        public void SendMessage(string methodName, SendMessageOptions options)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                if (activeInHierarchy && Engine.Find(behaviour.GetType(), methodName) != null)
                {
                    Engine.Send(behaviour, methodName);
                    received = true;
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }
    }

    public class Transform : Component
    {
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        private readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        /// <summary>The direct child of that name, or null.</summary>
        public Transform Find(string name) => children.Find(child => child.gameObject.name == name);

        internal void Collect(List<GameObject> hierarchy)
        {
            hierarchy.Add(gameObject);
            foreach (Transform child in children)
                child.Collect(hierarchy);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class AudioSource : Behaviour { }
    public class Rigidbody : Component { }
    public class BoxCollider : Component { }
}
