// Stand-in for the Unity engine (UnityEngine): input, camera, physics, settings, assets, sound,
// the application and the social platform. What a player would see or hear outside the scene is
// printed as one line.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    /// <summary>
    /// The host sets the pressed button and key for one frame.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static int mouseButtonDown = -1;
        public static KeyCode keyUp = KeyCode.None;

        public static bool GetMouseButtonDown(int button)
        {
            return mouseButtonDown == button;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return keyUp == key;
        }

        internal static void reset()
        {
            mouseButtonDown = -1;
            keyUp = KeyCode.None;
        }
    }

    /// <summary>
    /// Screen and world coincide: the mappings are one to one.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go != null ? go.GetComponent<Camera>() : null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(position, Vector3.forward);
        }
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>
        /// Hits the first active box, on a layer in the mask, whose box around its object's
        /// position holds the ray's point.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit();
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                Vector3 p = box.transform.position;
                if ((layerMask & (1 << box.gameObject.layer)) != 0
                    && Mathf.Abs(ray.origin.x - p.x) <= box.size.x / 2 && Mathf.Abs(ray.origin.y - p.y) <= box.size.y / 2)
                {
                    hit.collider = box;
                    return true;
                }
            }
            return false;
        }
    }

    public struct LayerMask
    {
        /// <summary>
        /// The project's layer names, by layer number; the host declares its own.
        /// </summary>
        public static List<string> names = new List<string> { "Default" };

        int value;

        public static int NameToLayer(string name)
        {
            return names.IndexOf(name);
        }

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int value)
        {
            return new LayerMask { value = value };
        }
    }

    /// <summary>
    /// Integer settings kept in a text file, one key=value a line, so that they last from one run
    /// to the next. The file is PLAYERPREFS_PATH, or playerprefs.txt in the working folder.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> load()
        {
            if (values == null)
            {
                values = new Dictionary<string, int>();
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path))
                    {
                        string[] parts = line.Split('=');
                        values[parts[0]] = int.Parse(parts[1]);
                    }
                }
            }
            return values;
        }

        static void save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(path, lines);
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return load().TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            load()[key] = value;
            save();
        }

        public static void DeleteAll()
        {
            load().Clear();
            save();
        }
    }

    /// <summary>
    /// A blank placeholder asset with a name.
    /// </summary>
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class Material : Object
    {
        public Material(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Console.WriteLine("sound: " + clip.name + " at volume " + volume);
        }
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class LineRenderer : Component
    {
        public Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }
    }

    public static class Application
    {
        /// <summary>
        /// Set by Quit; the host then ends.
        /// </summary>
        public static bool quitting;

        public static bool isEditor
        {
            get { return false; }
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open: " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("quit");
            quitting = true;
        }
    }

    /// <summary>
    /// Hands on to the active social platform.
    /// </summary>
    public static class Social
    {
        public static SocialPlatforms.ISocialPlatform Active;

        public static SocialPlatforms.ILocalUser localUser
        {
            get { return Active.localUser; }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ReportScore(long score, string board, Action<bool> callback);
    }
}
