// Stand-in for Unity's player loop, not the engine: the host (the example, or a test) steps frames of a fixed,
// simulated length here and reports contacts; scenes are built by the builders given to SceneManager.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public const float frameLength = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        // True when the last frame loaded a scene.
        public static bool sceneLoaded;
        internal static readonly List<Object> destroying = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static double time;
        internal static double levelTime;
        internal static string loading;

        // Destroys every object, kept ones too, for a new start.
        public static void Reset()
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                Kill(gameObject);
            }
            destroying.Clear();
            coroutines.Clear();
            time = levelTime = 0;
            loading = null;
        }

        public static void Frame()
        {
            time += frameLength;
            levelTime += frameLength;
            // Awake and Start of a new or newly active script wait for the next Frame here, while
            // Unity calls Awake as the object is created or activated.
            SendAll("Awake");
            SendAll("Start");
            // FixedUpdate runs exactly once a frame here, whereas Unity runs it once for each
            // fixed step that fits in the frame.
            SendAll("FixedUpdate");
            foreach (Rigidbody2D body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody2D>()).ToArray())
            {
                body.Move(frameLength);
            }
            SendAll("Update");
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.owner.Gone || !coroutine.owner.gameObject.activeInHierarchy)
                {
                    coroutine.done = true;
                }
                else if (time >= coroutine.wakeAt - 0.0001)
                {
                    coroutine.Step();
                }
            }
            coroutines.RemoveAll(c => c.done);
            foreach (Object obj in destroying.ToArray())
            {
                Kill(obj);
            }
            destroying.Clear();
            sceneLoaded = loading != null;
            if (sceneLoaded)
            {
                foreach (GameObject gameObject in objects.Where(o => !o.kept && o.transform.parent == null).ToArray())
                {
                    Kill(gameObject);
                }
                levelTime = 0;
                string scene = loading;
                loading = null;
                SceneManager.builders[scene]();
            }
        }

        // A contact of two objects, sent to the scripts of both: "OnCollisionEnter2D" hands each a Collision2D of
        // the other, the trigger messages the other's Collider2D.
        public static void Contact(GameObject a, GameObject b, params string[] messages)
        {
            foreach (string message in messages)
            {
                Tell(a, b, message);
                Tell(b, a, message);
            }
        }

        private static void Tell(GameObject to, GameObject other, string message)
        {
            object argument = message.StartsWith("OnCollision")
                ? new Collision2D(other)
                : (object)(other.GetComponent<Collider2D>() ?? new Collider2D { gameObject = other });
            foreach (MonoBehaviour script in to.components.OfType<MonoBehaviour>().ToArray())
            {
                if (to.activeInHierarchy && !script.Gone)
                {
                    script.Send(message, argument);
                }
            }
        }

        private static void SendAll(string message)
        {
            foreach (MonoBehaviour script in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray())
            {
                if (script.Gone || script.dying || script.gameObject.dying || !script.gameObject.activeInHierarchy)
                {
                    continue;
                }
                if (message == "Awake")
                {
                    if (script.awoken)
                    {
                        continue;
                    }
                    script.awoken = true;
                }
                else if (!script.enabled || !script.awoken)
                {
                    continue;
                }
                else if (message == "Start")
                {
                    if (script.started)
                    {
                        continue;
                    }
                    script.started = true;
                }
                script.Send(message);
            }
        }

        private static void Kill(Object obj)
        {
            obj.destroyed = true;
            GameObject gameObject = obj as GameObject;
            if (gameObject is null)
            {
                Component component = (Component)obj;
                component.gameObject.components.Remove(component);
                return;
            }
            objects.Remove(gameObject);
            foreach (Transform child in gameObject.transform)
            {
                Kill(child.gameObject);
            }
            gameObject.transform.parent = null;
        }
    }
}
