// Stand-in for the Unity engine: scene objects, their components and the behaviours' life cycle,
// written from what the game's scripts call. Positions are world positions; no hierarchy is kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static GameObject Instantiate(GameObject original)
        {
            return original.Clone();
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = original.Clone();
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        /// <summary>Takes effect at the end of the frame; does nothing on null.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject) UnityPlayer.toDestroy.Add(gameObject);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        bool active = true;
        public string tag = "Untagged";
        public int layer;

        /// <summary>Joins the scene, active, with its Transform.</summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            UnityPlayer.scene.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        internal bool live { get { return active && !destroyed; } }

        /// <summary>Awake runs at once on an active object, else when it is first activated.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (active) component.Wake();
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found) return found;
            return default(T);
        }

        public void SetActive(bool value)
        {
            active = value;
            if (value)
                foreach (Component component in components.ToArray()) component.Wake();
        }

        public static GameObject Find(string name)
        {
            return UnityPlayer.scene.Find(o => o.live && o.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            return UnityPlayer.scene.Find(o => o.live && o.tag == tag);
        }

        /// <summary>Calls the method, private or not, on each behaviour of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToArray())
                if (component is MonoBehaviour behaviour) behaviour.Call(methodName, value);
        }

        /// <summary>An active copy of this object and its components, field values as they are.</summary>
        internal GameObject Clone()
        {
            GameObject clone = new GameObject(name + "(Clone)");
            clone.tag = tag;
            clone.layer = layer;
            clone.components.Clear();
            foreach (Component component in components) clone.components.Add(component.CopyFor(clone));
            foreach (Component component in clone.components.ToArray()) component.Wake();
            return clone;
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CopyFor(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.awoken = copy.started = false;
            return copy;
        }

        internal void Wake()
        {
            if (awoken) return;
            awoken = true;
            if (this is MonoBehaviour behaviour) behaviour.Call("Awake", null);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine to its first yield at once; the frame loop resumes it.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            UnityPlayer.Resume(new UnityPlayer.Routine { owner = this, steps = routine });
        }

        public void Invoke(string methodName, float time)
        {
            UnityPlayer.invokes.Add(new UnityPlayer.Routine { owner = this, method = methodName, at = UnityPlayer.now + time, frame = UnityPlayer.frameCount + 1 });
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        internal void Call(string methodName, object value)
        {
            foreach (MethodInfo method in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (method.Name != methodName || method.GetParameters().Length > 1) continue;
                try
                {
                    method.Invoke(this, method.GetParameters().Length == 1 ? new[] { value } : null);
                }
                catch (TargetInvocationException e)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                return;
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>The hierarchy is not kept: positions stay world positions.</summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = Quaternion.Euler(0, 0, rotation.angle + zAngle);
        }

        public void Rotate(Vector3 eulers)
        {
            Rotate(eulers.x, eulers.y, eulers.z);
        }

        /// <summary>Moves along the object's own axes, turned by its angle.</summary>
        public void Translate(float x, float y, float z)
        {
            double radians = rotation.angle * Math.PI / 180;
            position = new Vector3(position.x + (float)(x * Math.Cos(radians) - y * Math.Sin(radians)),
                position.y + (float)(x * Math.Sin(radians) + y * Math.Cos(radians)), position.z + z);
        }

        public void Translate(Vector3 translation)
        {
            Translate(translation.x, translation.y, translation.z);
        }
    }
}
