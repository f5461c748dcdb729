// Stand-in for the game engine's player loop, plain 2D physics and scene loading: not the engine,
// only what the game's scripts and the example host call, written from those callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // The host's side: it runs the frames and sees every object of the scene.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroying = new List<Object>();
        internal static readonly List<(float time, MonoBehaviour script, string method)> invokes = new List<(float, MonoBehaviour, string)>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        public static void Reset()
        {
            foreach (GameObject go in objects.ToList())
                Remove(go);
            destroying.Clear();
            invokes.Clear();
            contacts.Clear();
            SceneManager.next = null;
            Time.time = 0;
            Input.touches = new Touch[0];
            Input.acceleration = new Vector3(0, 0);
            Input.horizontal = 0;
            Screen.orientation = ScreenOrientation.Portrait;
        }

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            Screen.Show();
            StartScripts();
            Scripts(true).ForEach(s => Send(s, "FixedUpdate"));
            Physics();
            Scripts(true).ForEach(s => Send(s, "Update"));
            foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(due);
                if (due.script)
                    Send(due.script, due.method);
            }
            if (SceneManager.next != null)
            {
                foreach (GameObject go in objects.Where(go => go.transform.parent == null && !go.kept).ToList())
                    Remove(go);
                SceneManager.Load();
                StartScripts();
            }
            foreach (Object obj in destroying.ToList())
                Remove(obj);
            destroying.Clear();
        }

        // Awake, then Start, for the scripts that have not had their first frame yet.
        static void StartScripts()
        {
            for (List<MonoBehaviour> fresh = Scripts(false); fresh.Count > 0; fresh = Scripts(false))
            {
                fresh.ForEach(s => s.started = true);
                fresh.ForEach(s => Send(s, "Awake"));
                fresh.Where(s => !destroying.Contains(s.gameObject)).ToList().ForEach(s => Send(s, "Start"));
            }
        }

        // Calls the message by name on each script of the object, whether private or public.
        public static void Send(GameObject go, string message, object argument = null)
        {
            foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToList())
                Send(script, message, argument);
        }

        static void Send(MonoBehaviour script, string message, object argument = null)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument });
        }

        static List<MonoBehaviour> Scripts(bool started) => objects
            .Where(go => go.activeInHierarchy && !destroying.Contains(go))
            .SelectMany(go => go.components.OfType<MonoBehaviour>())
            .Where(s => s.started == started).ToList();

        static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            var go = (GameObject)obj;
            foreach (Transform child in go.transform.children.ToList())
                Remove(child.gameObject);
            go.transform.parent = null;
            go.components.ForEach(c => c.destroyed = true);
            objects.Remove(go);
        }

        // Bodies fall and move; boxes that first overlap send their messages, and a solid box pushes a
        // body back out on the shallower axis. Boxes pushed apart stay in contact while they touch.
        static void Physics()
        {
            List<GameObject> live = objects.Where(go => go.activeInHierarchy).ToList();
            foreach (Rigidbody2D body in live.Select(go => go.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                body.velocity += new Vector2(0, -9.81f * body.gravityScale * Time.deltaTime);
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            }
            List<Collider2D> boxes = live.Select(go => go.GetComponent<Collider2D>()).Where(c => c != null).ToList();
            var touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    Collider2D a = boxes[i], b = boxes[j];
                    Rigidbody2D body = a.GetComponent<Rigidbody2D>() ?? b.GetComponent<Rigidbody2D>();
                    Vector3 apart = b.transform.position - a.transform.position;
                    float overlapX = (a.size.x + b.size.x) / 2 - Math.Abs(apart.x);
                    float overlapY = (a.size.y + b.size.y) / 2 - Math.Abs(apart.y);
                    bool overlapping = overlapX > 0 && overlapY > 0;
                    bool resting = contacts.Contains((a, b)) && overlapX > -0.001f && overlapY > -0.001f;
                    if (body == null || !overlapping && !resting)
                        continue;
                    touching.Add((a, b));
                    bool trigger = a.isTrigger || b.isTrigger;
                    // With a body on both boxes, only the first box's body is pushed and stopped
                    // in this stub, unlike Unity, which moves both.
                    if (!trigger && overlapping)
                    {
                        float away = body.gameObject == a.gameObject ? -1 : 1;
                        if (overlapX < overlapY)
                        {
                            body.transform.position += new Vector3(away * Math.Sign(apart.x) * overlapX, 0);
                            body.velocity.x = 0;
                        }
                        else
                        {
                            body.transform.position += new Vector3(0, away * Math.Sign(apart.y) * overlapY);
                            body.velocity.y = 0;
                        }
                    }
                    if (contacts.Contains((a, b)))
                        continue;
                    if (trigger)
                    {
                        Send(a.gameObject, "OnTriggerEnter2D", b);
                        Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            // No exit or stay message is ever sent in this stub, unlike Unity's OnTriggerExit2D,
            // OnCollisionExit2D and their Stay forms.
            contacts = touching;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;

        public void AddForce(Vector2 force) => velocity += force * Time.deltaTime;
    }

    // A box of the given size round its object.
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static string next;

        // The host registers each scene by name with what builds it.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        public static void LoadScene(string sceneName)
        {
            // An unknown name throws in this stub, unlike Unity, which logs an error and loads
            // nothing.
            if (!scenes.ContainsKey(sceneName))
                throw new ArgumentException("No scene is registered under the name " + sceneName);
            next = sceneName;
        }

        internal static void Load()
        {
            Action build = scenes[next];
            next = null;
            build();
        }
    }
}
