// Stand-in for the Unity engine: scene objects, their components and the behaviours' life cycle,
// written from what the game's scripts call. Positions are world positions: a child keeps its own
// when its parent moves.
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
        /// <summary>Active, with every parent active, and not destroyed.</summary>
        internal bool live { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.live); } }

        /// <summary>
        /// Awake runs at once on a live object, else when it first becomes live. As in the engine, the
        /// constructor and field initializers may not read the screen.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component;
            try { UnityPlayer.constructing = true; component = new T(); }
            finally { UnityPlayer.constructing = false; }
            component.gameObject = this;
            components.Add(component);
            if (live) component.Wake();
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
            WakeTree();
        }

        /// <summary>Wakes the components of this object and of the objects below it that are live.</summary>
        void WakeTree()
        {
            if (!live) return;
            foreach (Component component in components.ToArray()) component.Wake();
            foreach (Transform child in transform.children.ToArray()) child.gameObject.WakeTree();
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

        /// <summary>
        /// A copy of this object and every object below it, with their components, at the top of the
        /// scene and active, as the host keeps its prefabs inactive. References into the copied tree
        /// point at the copies; arrays, lists and serializable values are the copy's own.
        /// </summary>
        internal GameObject Clone()
        {
            Dictionary<object, object> copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CopyTree(copies);
            foreach (object copy in copies.Values)
                if (copy is Component component) Repoint(component, typeof(Component), copies);
            clone.name = name + "(Clone)";
            clone.active = true;
            clone.transform.parent = null;
            clone.WakeTree();
            return clone;
        }

        GameObject CopyTree(Dictionary<object, object> copies)
        {
            GameObject copy = new GameObject(name) { tag = tag, layer = layer, active = active };
            copies[this] = copy;
            copy.components.Clear();
            foreach (Component component in components)
            {
                Component componentCopy = component.CopyFor(copy);
                copies[component] = componentCopy;
                copy.components.Add(componentCopy);
            }
            foreach (Transform child in transform.children) child.gameObject.CopyTree(copies);
            return copy;
        }

        /// <summary>Repoints the fields declared below the given base type.</summary>
        static void Repoint(object target, Type below, Dictionary<object, object> copies)
        {
            for (Type type = target.GetType(); type != below; type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    field.SetValue(target, Copy(field.GetValue(target), copies));
        }

        static object Copy(object value, Dictionary<object, object> copies)
        {
            if (value == null) return null;
            if (copies.TryGetValue(value, out object copy)) return copy;
            Type type = value.GetType();
            if (value is Array array)
            {
                Array arrayCopy = (Array)array.Clone();
                for (int i = 0; i < arrayCopy.Length; i++) arrayCopy.SetValue(Copy(arrayCopy.GetValue(i), copies), i);
                return arrayCopy;
            }
            if (value is IList list && type.IsGenericType)
            {
                IList listCopy = (IList)Activator.CreateInstance(type);
                foreach (object item in list) listCopy.Add(Copy(item, copies));
                return listCopy;
            }
            if (value is Object || type.Assembly == typeof(object).Assembly || !type.IsDefined(typeof(SerializableAttribute), false)) return value;
            copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
            Repoint(copy, typeof(object), copies);
            return copy;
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
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();

        /// <summary>Positions stay world positions.</summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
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
