// A plain stand-in for the Unity engine: only the parts that the game's scripts and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute;

    public class RequireComponent(Type type) : Attribute;

    public class WaitForFixedUpdate;

    public record struct Color(float r, float g, float b)
    {
        public static Color green => new Color(0, 1, 0);
        public static Color red => new Color(1, 0, 0);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public class MonoBehaviour
    {
        private List<IEnumerator> coroutines = new List<IEnumerator>();
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public void StartCoroutine(IEnumerator routine)
        {
            // Any yielded value resumes on the next RunFrame after Update; Unity resumes
            // WaitForFixedUpdate after the physics step instead.
            if (routine.MoveNext())
            {
                coroutines.Add(routine);
            }
        }

        public void StopAllCoroutines() => coroutines.Clear();

        internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

        internal void StepCoroutines() => coroutines.RemoveAll(routine => !routine.MoveNext());
    }

    public class GameObject
    {
        internal static List<GameObject> all = new List<GameObject>();
        private List<MonoBehaviour> components = new List<MonoBehaviour>();

        public string name;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        /// <summary>
        /// Only sets the flag: unlike Unity, inactive objects still get Update from RunFrame, and
        /// no OnEnable or OnDisable runs.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            component.Call("Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static void RunFrame(float step)
        {
            Time.deltaTime = step;
            MonoBehaviour[] behaviours = all.SelectMany(o => o.components).ToArray();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            Array.ForEach(behaviours, b => b.Call("Update"));
            Array.ForEach(behaviours, b => b.StepCoroutines());
        }
    }
}

namespace UnityEngine.UI
{
    public class ButtonClickedEvent
    {
        private Action listeners;

        public void AddListener(Action call) => listeners += call;

        public void RemoveAllListeners() => listeners = null;

        public void Invoke() => listeners?.Invoke();
    }

    public class Button : MonoBehaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Image : MonoBehaviour
    {
        public Color color;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action[] scenes;

        public static void LoadScene(int sceneBuildIndex)
        {
            // Builds the scene at once, whereas Unity completes LoadScene in the next frame.
            GameObject.all.Clear();
            scenes[sceneBuildIndex]();
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour
    {
        public string text = "";
    }

    public class TMP_InputField : UnityEngine.MonoBehaviour
    {
        public string text = "";
    }
}
