// A stand-in for the Unity engine: objects, components and scripts, with only the members that src/ calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>Removes a GameObject from the scene at once.</summary>
        public static void Destroy(Object obj)
        {
            // Because of this cast, destroying a component throws here, while Unity removes just
            // that component from its object.
            Host.objects.Remove((GameObject)obj);
        }

        /// <summary>An active clone carrying copies of the original's components, at the given place.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (var component in original.components.Where(c => !(c is Transform)))
                clone.components.Add(component.CopyTo(clone));
            return clone;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>Deactivating stops the scripts' coroutines; activating a started script sends OnEnable again.</summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
            {
                // Unity also calls OnDisable on the scripts when an object is deactivated, but
                // this stub only drops their coroutines.
                if (!value) script.routines.Clear();
                else if (script.awoken && script.enabled) Host.Send(script, "OnEnable");
            }
        }

        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Host.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();

        /// <summary>Calls the named method on every script of an active object.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (!activeSelf) return;
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
                Host.Send(script, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal virtual Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Routine> routines = new List<Routine>();

        /// <summary>Runs the routine up to its first yield; the frame step resumes it.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var running = new Routine { steps = routine };
            routines.Add(running);
            Host.Resume(this, running);
        }

        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.Send(this, methodName));

        /// <summary>Calls the method after the given game seconds, even on an inactive object.</summary>
        public void Invoke(string methodName, float time) => Host.invokes.Add(new Invocation { script = this, method = methodName, at = Host.now + time });

        public static void print(object message) => Debug.Log(message);

        internal override Component CopyTo(GameObject owner)
        {
            var copy = (MonoBehaviour)base.CopyTo(owner);
            copy.awoken = copy.started = false;
            copy.routines = new List<Routine>();
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        /// <summary>Objects have no parents here, so local and world angles are the same.</summary>
        public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }
        public Vector3 forward => rotation * Vector3.forward;

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) =>
            rotation = relativeTo == Space.Self ? rotation * Quaternion.Euler(eulers) : Quaternion.Euler(eulers) * rotation;

        public void Rotate(Vector3 axis, float angle) => rotation = rotation * Quaternion.AngleAxis(angle, axis);

        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position += relativeTo == Space.Self ? rotation * translation : translation;

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }
}
