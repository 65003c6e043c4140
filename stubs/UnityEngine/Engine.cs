// Stand-in for the Unity engine's player loop: the scene's objects and the frames the host runs.
// Not a Unity API; the host program builds the scene and calls runFrame.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> destroyQueue = new List<GameObject>();

        /// <summary>
        /// Ends the current scene: every object in it now compares equal to null.
        /// </summary>
        public static void reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
            }
            objects.Clear();
            destroyQueue.Clear();
            Input.reset();
            Application.quitting = false;
        }

        /// <summary>
        /// Takes a hierarchy out of the scene, to serve as a prefab for Object.Instantiate.
        /// </summary>
        public static void makePrefab(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                makePrefab(child.gameObject);
            }
        }

        public static void runFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            // Objects made by a Start are started in the same frame.
            List<MonoBehaviour> pending;
            while ((pending = behaviours().FindAll(b => !b.started)).Count > 0)
            {
                foreach (MonoBehaviour b in pending)
                {
                    if (b.gameObject.activeInHierarchy)
                    {
                        b.started = true;
                        call(b, "Start");
                    }
                }
            }
            foreach (MonoBehaviour b in behaviours())
            {
                if (b.started && b.gameObject.activeInHierarchy)
                {
                    call(b, "Update");
                }
            }
            flushDestroyed();
            foreach (UI.GridLayoutGroup grid in Object.FindObjectsOfType<UI.GridLayoutGroup>())
            {
                grid.layout();
            }
            Input.reset();
        }

        static List<MonoBehaviour> behaviours()
        {
            return new List<MonoBehaviour>(Object.FindObjectsOfType<MonoBehaviour>());
        }

        static void flushDestroyed()
        {
            List<GameObject> queue = new List<GameObject>(destroyQueue);
            destroyQueue.Clear();
            foreach (GameObject go in queue)
            {
                if (!go.destroyed)
                {
                    go.transform.SetParent(null);
                    destroyTree(go);
                }
            }
        }

        static void destroyTree(GameObject go)
        {
            foreach (Component c in go.components)
            {
                if (c is MonoBehaviour && ((MonoBehaviour)c).started)
                {
                    call(c, "OnDestroy");
                }
            }
            go.destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                destroyTree(child.gameObject);
            }
        }

        static void call(Component c, string method)
        {
            MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new System.Type[0], null);
            if (m != null)
            {
                try
                {
                    m.Invoke(c, null);
                }
                catch (TargetInvocationException e)
                {
                    // As in Unity, a script's exception is logged and the frame goes on.
                    System.Console.WriteLine("exception in " + c.GetType().Name + "." + method + ": " + e.InnerException.Message);
                }
            }
        }
    }
}
