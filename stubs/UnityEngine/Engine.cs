// Stand-in of the engine for running the game's scripts here, not the engine: the frame that a host runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // Builds a level's objects when it loads, as its scene file would.
        public static Action<string> sceneBuilder;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        internal static string levelToLoad;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // Takes an object out of the scene: a prefab neither starts, updates nor collides.
        public static T Prefab<T>(T original) where T : Component
        {
            objects.Remove(original.gameObject);
            return original;
        }

        public static void Load(string level)
        {
            objects.Clear();
            Application.loadedLevelName = level;
            sceneBuilder(level);
        }

        // One frame: Start on scripts that have not started, Update on all, then physics; Destroy and
        // LoadLevel take effect at its end.
        public static void Frame(float deltaTime, params string[] buttonsDown)
        {
            Time.deltaTime = deltaTime;
            Input.down = buttonsDown;

            MonoBehaviour[] scripts = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>();

            foreach (MonoBehaviour m in scripts.Where(m => !m.started))
            {
                m.started = true;
                Call(m, "Start");
            }

            foreach (MonoBehaviour m in scripts)
            {
                Call(m, "Update");
            }

            Move(deltaTime);

            foreach (GameObject o in destroyed)
            {
                objects.Remove(o);
                o.transform.parent = null;
            }

            destroyed.Clear();

            if (levelToLoad != null)
            {
                Load(levelToLoad);
                levelToLoad = null;
            }
        }

        static void Call(MonoBehaviour m, string method, params object[] args)
        {
            m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(m, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;

            return Math.Abs(p.x - q.x) < (a.size.x + b.size.x) / 2 && Math.Abs(p.y - q.y) < (a.size.y + b.size.y) / 2;
        }

        // Gravity and velocity move the rigidbodies; one falling onto a box without a Rigidbody rests
        // on it. Boxes that begin to overlap, one of them at least with a Rigidbody, call
        // OnCollisionEnter on the scripts of both.
        static void Move(float deltaTime)
        {
            Collider[] boxes = UnityEngine.Object.FindObjectsOfType<Collider>();

            foreach (Rigidbody body in UnityEngine.Object.FindObjectsOfType<Rigidbody>())
            {
                if (body.useGravity)
                {
                    body.velocity = body.velocity + Physics.gravity * deltaTime;
                }

                float was = body.transform.position.y;
                Collider box = body.GetComponent<Collider>();

                body.transform.position = body.transform.position + body.velocity * deltaTime;

                foreach (Collider ground in boxes.Where(c => box != null && c.rigidbody == null && Overlap(box, c)))
                {
                    float rest = ground.transform.position.y + (ground.size.y + box.size.y) / 2;

                    if (body.velocity.y <= 0 && was >= rest - 0.01f)
                    {
                        body.transform.position.y = rest;
                        body.velocity.y = 0;
                    }
                }
            }

            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();

            for (int i = 0; i < boxes.Length; i++)
            {
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    Collider a = boxes[i], b = boxes[j];

                    if ((a.rigidbody != null || b.rigidbody != null) && Overlap(a, b) && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        Touch(a, b);
                        Touch(b, a);
                    }
                }
            }

            touching = now;
        }

        // Two boxes meet along an edge, so a collision reports both ends of it as contact points.
        static void Touch(Collider self, Collider other)
        {
            ContactPoint end = new ContactPoint { otherCollider = other };
            Collision collision = new Collision { contacts = new[] { end, end } };

            foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                Call(m, "OnCollisionEnter", collision);
            }
        }
    }
}
