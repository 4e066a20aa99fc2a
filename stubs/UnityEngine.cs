// Stand-in for the Unity engine, which can't run here: only the members that src/ calls, plus
// Engine.Frame and SceneManager.sceneLoaded, through which a host (the example, the tests) plays the
// engine's part. Not Unity's code; it runs Awake, Start, Update, coroutines and SendMessage plainly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class GameObject {
		internal static List<GameObject> live = new List<GameObject>();
		internal List<MonoBehaviour> components = new List<MonoBehaviour>();
		internal bool kept;
		public string name;

		public GameObject(string name) {
			this.name = name;
			live.Add(this);
		}

		// Attached at once; its Awake and Start run at its first frame.
		public T AddComponent<T>() where T : MonoBehaviour, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name) {
			return live.Find(o => o.name == name);
		}

		// Calls the named method, public or not, on each component that has it.
		public void SendMessage(string methodName, object value) {
			foreach (MonoBehaviour component in components.ToArray())
				component.Call(methodName, value);
		}
	}

	public class MonoBehaviour {
		public GameObject gameObject;
		internal bool started;

		public static void DontDestroyOnLoad(GameObject target) {
			target.kept = true;
		}

		public void StartCoroutine(IEnumerator routine) {
			Engine.Resume(new Engine.Coroutine { owner = this, routine = routine });
		}

		internal void Call(string methodName, params object[] args) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && method.GetParameters().Length == args.Length)
				method.Invoke(this, args);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	// The host's side of the stand-in: one call runs one frame.
	public static class Engine {
		internal class Coroutine {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public double resumeAt;
		}

		static List<Coroutine> coroutines = new List<Coroutine>();
		static double time;

		// Awake and Start of new components, Update of every started one, then the coroutines whose
		// wait is over; seconds is the time that passed since the last frame.
		public static void Frame(float seconds) {
			time += seconds;
			List<MonoBehaviour> components = new List<MonoBehaviour>();
			foreach (GameObject o in GameObject.live.ToArray())
				components.AddRange(o.components);
			List<MonoBehaviour> fresh = components.FindAll(c => !c.started);
			foreach (MonoBehaviour c in fresh)
				c.started = true;
			foreach (MonoBehaviour c in fresh)
				c.Call("Awake");
			foreach (MonoBehaviour c in fresh)
				c.Call("Start");
			foreach (MonoBehaviour c in components)
				c.Call("Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (time >= c.resumeAt)
					Resume(c);
		}

		internal static void Resume(Coroutine c) {
			coroutines.Remove(c);
			if (!c.routine.MoveNext())
				return;
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = time + (wait != null ? wait.seconds : 0);
			coroutines.Add(c);
		}

		internal static void DropUnkept() {
			GameObject.live.RemoveAll(o => !o.kept);
			coroutines.RemoveAll(c => !c.owner.gameObject.kept);
		}
	}
}

namespace UnityEngine.UI {
	public class Text {
		public string text;
	}

	public class Image {
		public Color color;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// Hands the loaded scene's name to the host, which builds what the scene holds.
		public static event Action<string> sceneLoaded;

		public static void LoadScene(string sceneName) {
			Engine.DropUnkept();
			if (sceneLoaded != null)
				sceneLoaded(sceneName);
		}
	}
}
