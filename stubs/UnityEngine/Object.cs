// Stand-in of the engine for running the game's scripts here, not the engine: the objects of a scene.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Clones the original's whole GameObject with its components into the scene and returns the
        // clone's matching component, or the clone itself for a GameObject.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject from = original as GameObject ?? ((Component)original).gameObject;
            GameObject clone = new GameObject(from.name + "(Clone)") { tag = from.tag };

            clone.transform.position = position;

            foreach (Component c in from.components.Skip(1))
            {
                Component copy = (Component)c.MemberwiseClone();

                copy.gameObject = clone;
                clone.components.Add(copy);
            }

            return original is GameObject ? clone : clone.components[from.components.IndexOf((Component)original)];
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            Engine.destroyed.Add((GameObject)obj);
        }

        public static T[] FindObjectsOfType<T>()
        {
            return Engine.objects.SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        // A new GameObject stands in the loaded scene.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };

            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Renderer renderer => GetComponent<Renderer>();

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }
    }

    // Start, Update and OnCollisionEnter are found by name, as the engine does.
    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public Transform FindChild(string name)
        {
            return children.Find(t => t.gameObject.name == name);
        }
    }
}
