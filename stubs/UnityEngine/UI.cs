// Stand-in for Unity's UI package (UnityEngine.UI) and events (UnityEngine.Events).
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        // Calls set up in the scene: copied, re-targeted, with their object by Instantiate.
        List<KeyValuePair<Object, MethodInfo>> persistentCalls = new List<KeyValuePair<Object, MethodInfo>>();
        // Calls added at run time: not copied.
        List<UnityAction> listeners = new List<UnityAction>();

        /// <summary>
        /// Sets up a call as the editor would in the scene; call's target must be an Object.
        /// </summary>
        public void AddPersistentListener(UnityAction call)
        {
            persistentCalls.Add(new KeyValuePair<Object, MethodInfo>((Object)call.Target, call.Method));
        }

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (KeyValuePair<Object, MethodInfo> call in persistentCalls)
            {
                call.Value.Invoke(call.Key, null);
            }
            foreach (UnityAction call in new List<UnityAction>(listeners))
            {
                call();
            }
        }

        internal UnityEvent copy(Dictionary<Object, Object> map)
        {
            UnityEvent e = new UnityEvent();
            foreach (KeyValuePair<Object, MethodInfo> call in persistentCalls)
            {
                e.persistentCalls.Add(new KeyValuePair<Object, MethodInfo>((Object)Object.remap(call.Key, map), call.Value));
            }
            return e;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Slider : Behaviour
    {
        public float minValue;
        public float maxValue = 1;
        float current;

        /// <summary>
        /// Kept between minValue and maxValue.
        /// </summary>
        public float value
        {
            get { return current; }
            set { current = value < minValue ? minValue : value > maxValue ? maxValue : value; }
        }
    }

    public class GridLayoutGroup : Behaviour
    {
        public int constraintCount;
        public Vector2 cellSize;

        /// <summary>
        /// Places the active children, in child order, in rows of constraintCount cells from the
        /// rect's top-left corner; y grows upward, as on the screen.
        /// </summary>
        internal void layout()
        {
            Rect rect = ((RectTransform)transform).rect;
            int k = 0;
            foreach (Transform child in transform.children)
            {
                if (constraintCount > 0 && child.gameObject.activeSelf)
                {
                    child.localPosition = new Vector3(rect.x + (k % constraintCount + 0.5f) * cellSize.x, rect.y + rect.height - (k / constraintCount + 0.5f) * cellSize.y, 0);
                    k++;
                }
            }
        }
    }
}
