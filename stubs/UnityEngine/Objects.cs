// A stand-in for the Unity engine: a scene's objects and their components, with the members that
// the game's scripts call and the few that the start uses to build a scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.SceneObjects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.Invokes.Add((this, methodName, Engine.Clock + time));
        }

        public void CancelInvoke(string methodName)
        {
            Engine.Invokes.RemoveAll(call => call.Script == this && call.Method == methodName);
        }

        // Unity calls a script's messages (Start, Update, Invoke's targets) by name, private or not.
        internal void Call(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<RectTransform>();
            Engine.SceneObjects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return Engine.SceneObjects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            parent = newParent;
            newParent.children.Add(this);
        }

        public Transform FindChild(string name)
        {
            return children.FirstOrDefault(child => child.gameObject.name == name);
        }
    }

    // Every object here has a RectTransform, as every object of a Unity UI does.
    public class RectTransform : Transform
    {
        Vector3 angles;

        public Vector2 sizeDelta { get; set; }

        public Rect rect => new Rect(0, 0, sizeDelta.x, sizeDelta.y);

        // Unity reports the angle within 0 to 360, whatever was set.
        public Vector3 localEulerAngles
        {
            get => angles;
            set => angles = new Vector3(value.x, value.y, (value.z % 360 + 360) % 360);
        }

        public Quaternion rotation
        {
            get => new Quaternion(angles);
            set => localEulerAngles = value.eulerAngles;
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    // There is no sound device here: a sound is printed, and only from an active object.
    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            if (gameObject.activeInHierarchy)
            {
                Console.WriteLine("sound: " + clip.name);
            }
        }
    }
}
