// Stand-in for the Unity engine: what src/ calls, and what a host needs to set a scene up and run it.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject {

		internal static List<GameObject> scene = new();
		internal List<MonoBehaviour> components = new();
		private string tag;

		public bool activeSelf = true;

		/// <summary>
		/// The string sets the tag here, whereas Unity's GameObject(string) sets the name and
		/// leaves the tag Untagged.
		/// </summary>
		public GameObject(string tag = "Untagged"){ this.tag = tag; scene.Add(this); }
		/// <summary>
		/// Only the flag changes; Unity's SetActive also sends OnEnable and OnDisable.
		/// </summary>
		public void SetActive(bool value){ activeSelf = value; }

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T component = new T();
			components.Add(component);
			component.Call("Awake");
			return component;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.activeSelf && g.tag == tag).ToArray();
	}

	public class MonoBehaviour {

		public bool enabled = true;
		internal static List<(MonoBehaviour behaviour, string method, float time)> invokes = new();
		internal bool started;

		public void Invoke(string methodName, float time){ invokes.Add((this, methodName, Time.time + time)); }

		// Unity calls its messages by name, private or public.
		internal void Call(string method){ GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null); }
	}

	public static class Time {

		public static float timeScale = 1f;
		public static float deltaTime;
		internal static float time;

		public static void RunFrame(float length)
		{
			deltaTime = length * timeScale;
			time += deltaTime;
			foreach (GameObject g in GameObject.scene.ToArray())
				foreach (MonoBehaviour b in g.components)
				{
					if (!g.activeSelf || !b.enabled) continue;
					if (!b.started) { b.started = true; b.Call("Start"); }
					b.Call("Update");
				}
			foreach (var due in MonoBehaviour.invokes.FindAll(i => i.time <= time))
			{
				MonoBehaviour.invokes.Remove(due);
				due.behaviour.Call(due.method);
			}
		}
	}

	public static class PlayerPrefs {

		/// <summary>
		/// Values live only in memory for the run, whereas Unity's PlayerPrefs are stored on disk.
		/// </summary>
		private static Dictionary<string, int> values = new();

		public static int GetInt(string key) => values.GetValueOrDefault(key);
		public static void SetInt(string key, int value){ values[key] = value; }
	}

	public static class Application {

		public static int loadedLevel;

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			GameObject.scene.Clear();
			MonoBehaviour.invokes.Clear();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour { public string text; }
	public class Slider : MonoBehaviour { public float value; }
}
