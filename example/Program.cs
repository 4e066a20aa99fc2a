// Plays the Unity engine's part for MisavikAds: builds the test screen when its scene loads, runs
// frames about 30 times a second and presses the buttons whose names are typed, one a line.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
	public static MediationTest screen;

	/// <summary>
	/// Every public field of MediationTest whose type is Image. SceneLoaded fills each one with a
	/// new Image, and Report reads each one's colour, so a light that is added to the screen is
	/// both set up and printed without further changes here.
	/// </summary>
	static FieldInfo[] lights = typeof(MediationTest).GetFields().Where(f => f.FieldType == typeof(Image)).ToArray();
	/// <summary>
	/// The buttons are the public, parameterless void instance methods declared on MediationTest
	/// itself. Press matches a typed line against these names exactly, case included.
	/// </summary>
	static MethodInfo[] buttons = typeof(MediationTest).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
		.Where(m => m.ReturnType == typeof(void) && m.GetParameters().Length == 0).ToArray();

	// The scene "MisavikTestScene" holds the test screen with its status text and lights assigned,
	// as the scene's inspector would.
	public static void SceneLoaded(string sceneName) {
		if (sceneName != "MisavikTestScene")
			return;
		// The new object is live at once, but the component's Awake and Start wait for the next
		// Engine.Frame, so its status and lights can be assigned first.
		screen = new GameObject("MediationTest").AddComponent<MediationTest>();
		screen.status = new Text();
		foreach (FieldInfo light in lights)
			light.SetValue(screen, new Image());
	}

	static void Main() {
		BlockingCollection<string> typed = new BlockingCollection<string>();
		// The reader thread is a background thread, so it can't hold the process open while it is
		// blocked in ReadLine. End of input or "quit" calls CompleteAdding.
		new Thread(() => {
			string line;
			while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
				typed.Add(line.Trim());
			typed.CompleteAdding();
		}) { IsBackground = true }.Start();

		// The handler is subscribed before MisavikTestMediation runs, so a scene loaded during
		// that call still reaches SceneLoaded.
		SceneManager.sceneLoaded += SceneLoaded;
		MisavikAdsMediation.MisavikTestMediation();
		Stopwatch clock = Stopwatch.StartNew();
		string shown = null, shownLights = null;
		while (true) {
			// Each frame is passed the real seconds since the previous one, roughly 0.033 s plus
			// work, so coroutine waits track wall time.
			Engine.Frame((float)clock.Elapsed.TotalSeconds);
			clock.Restart();
			Report(ref shown, ref shownLights);
			// IsCompleted turns true only after CompleteAdding and once the queue is empty, so
			// lines typed before "quit" are still pressed.
			if (typed.IsCompleted)
				break;
			string name;
			while (typed.TryTake(out name)) {
				Press(name);
				Report(ref shown, ref shownLights);
			}
			Thread.Sleep(33);
		}
	}

	static void Press(string name) {
		MethodInfo button = buttons.FirstOrDefault(m => m.Name == name);
		if (button == null) {
			Console.WriteLine("buttons: " + string.Join(", ", buttons.Select(m => m.Name)) + ", quit");
			return;
		}
		// Invoke wraps an exception thrown by the button in TargetInvocationException. The inner
		// exception is printed and the loop keeps running.
		try {
			button.Invoke(screen, null);
		} catch (TargetInvocationException e) {
			Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
		}
	}

	/// <summary>
	/// Report prints only what changed since the last print; the ref arguments keep the last
	/// printed text between calls. A light field such as chartboostInterstitialStatusLight prints
	/// as "chartboostInterstitial green", and any colour other than exact green prints as red.
	/// </summary>
	static void Report(ref string shown, ref string shownLights) {
		if (screen.status.text != shown) {
			shown = screen.status.text;
			Console.WriteLine("status: " + shown);
		}
		string now = string.Join(", ", lights.Select(f => f.Name.Replace("StatusLight", "") + " "
			+ (((Image)f.GetValue(screen)).color.Equals(Color.green) ? "green" : "red")));
		if (now != shownLights) {
			shownLights = now;
			Console.WriteLine("lights: " + now);
		}
	}
}
