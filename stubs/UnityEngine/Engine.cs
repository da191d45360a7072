// Stand-in for the Unity engine's frame loop and services: Time, Screen, Input, PlayerPrefs, Application,
// Resources and Debug. The host program drives it through Engine: it registers scenes and prefabs, sets the
// screen and the input, and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Where log lines, scene loads, sounds and animations are written.</summary>
		public static Action<string> Output = Console.WriteLine;
		public static float step = 0.02f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroying = new List<Object>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static bool building;
		internal static string sceneToLoad;
		internal static GameObject pressed;
		/// <summary>What OnGUI drew in the last frame: labels with their text, textures with their name and rotation.</summary>
		public static List<string> drawn = new List<string>();

		internal class Invocation { public MonoBehaviour owner; public string method; public float time; }

		public static void AddScene(string name, Action build) { scenes[name] = build; }
		public static void AddResource(string name, Object asset) { asset.name = name; resources[name] = asset; }
		public static void AddPrefab(string name, Func<GameObject> build) { AddResource(name, new Prefab { build = build }); }

		/// <summary>Empties the world and the preferences and restarts the clock.</summary>
		public static void Reset()
		{
			objects.ForEach(o => { o.destroyed = true; o.components.ForEach(c => c.destroyed = true); });
			objects.Clear(); destroying.Clear(); routines.Clear(); invokes.Clear(); drawn.Clear();
			PlayerPrefs.values.Clear();
			Time.time = 0; Time.timeScale = 1; sceneToLoad = null; Application.loadedLevelName = null;
			Input.touchList.Clear(); Input.buttonDown = false; pressed = null;
		}

		/// <summary>Runs build with Awake held back, so the fields it sets are in place before Awake.</summary>
		internal static GameObject Build(Func<GameObject> build)
		{
			bool outer = building;
			building = true;
			try { return build(); }
			finally { building = outer; }
		}

		internal static void Wake(GameObject go)
		{
			foreach (GameObject o in objects.Where(o => Under(o.transform, go.transform)).ToList())
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
					Wake(b);
		}

		static bool Under(Transform t, Transform top) { return t == top || (t.parent != null && Under(t.parent, top)); }

		internal static void Wake(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.awoken || !b.gameObject.activeInHierarchy) return;
			b.awoken = true;
			b.Call("Awake");
		}

		public static GameObject FindAny(string name) { return objects.FirstOrDefault(o => o.name == name); }

		static IEnumerable<MonoBehaviour> Behaviours() { return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()); }

		/// <summary>Lazy, so each script is checked just before it is called.</summary>
		static IEnumerable<MonoBehaviour> Live() { return Behaviours().Where(b => !b.destroyed && b.awoken && b.gameObject.activeInHierarchy); }

		static void Each(string method) { foreach (MonoBehaviour b in Live().Where(b => b.started)) b.Call(method); }

		/// <summary>One frame: Start, input, FixedUpdate, Update, coroutines, Invoke, LateUpdate, OnGUI; then
		/// destroys and scene loads.</summary>
		public static void Frame()
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live().Where(b => !b.started)) { b.started = true; b.Call("Start"); }
			if (Input.buttonDown)
			{
				GUITexture under = Shown().Where(t => t.GetScreenRect().Contains(Input.mousePosition)).OrderByDescending(t => t.transform.position.z).FirstOrDefault();
				pressed = under != null ? under.gameObject : null;
				if (pressed != null) Send(pressed, "OnMouseDown");
			}
			if (Input.buttonUp && pressed != null) { Send(pressed, "OnMouseUp"); pressed = null; }
			Each("FixedUpdate");
			Each("Update");
			foreach (Coroutine c in routines.Where(c => c.resumeAt <= Time.time).ToList())
				if (routines.Contains(c)) c.Step();
			foreach (Invocation i in invokes.Where(i => i.time <= Time.time).ToList())
				if (invokes.Remove(i)) i.owner.Call(i.method);
			Each("LateUpdate");
			drawn.Clear();
			GUI.matrix = new Matrix4x4();
			Each("OnGUI");
			EndOfFrame();
		}

		/// <summary>Calls the method on each script of the object that has it, as the engine sends its events.</summary>
		public static void Send(GameObject go, string method, object arg = null) { foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) b.Call(method, arg); }

		/// <summary>The GUITextures of active objects, which the engine would draw.</summary>
		public static IEnumerable<GUITexture> Shown() { return objects.Where(o => o.activeInHierarchy && o.guiTexture != null).Select(o => o.guiTexture); }

		public static IEnumerable<KeyValuePair<string, int>> Prefs { get { return PlayerPrefs.values; } }

		static void EndOfFrame()
		{
			foreach (Object o in destroying.ToList()) Remove(o);
			destroying.Clear();
			if (sceneToLoad != null)
			{
				string name = sceneToLoad;
				sceneToLoad = null;
				foreach (GameObject o in objects.Where(o => !o.transform.Root().gameObject.kept).ToList()) Remove(o);
				Application.loadedLevelName = name;
				Output("scene loaded: " + name);
				Build(() => { scenes[name](); return null; });
				foreach (MonoBehaviour b in Behaviours()) Wake(b);
			}
			Input.buttonDown = Input.buttonUp = false;
			Input.touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < Input.touchList.Count; i++)
				Input.touchList[i] = new Touch { fingerId = Input.touchList[i].fingerId, position = Input.touchList[i].position, phase = TouchPhase.Stationary };
		}

		static void Remove(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (ReferenceEquals(go, null)) { o.destroyed = true; ((Component)o).gameObject.components.Remove((Component)o); }
			else
			{
				foreach (Transform c in go.transform.children.ToList()) Remove(c.gameObject);
				go.transform.parent = null;
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
				objects.Remove(go);
			}
			routines.RemoveAll(r => r.owner.destroyed);
			invokes.RemoveAll(i => i.owner.destroyed);
		}

		/// <summary>A press (down) or release (up) of the mouse at screen pixels, y from the bottom, seen in the next frame.</summary>
		public static void Mouse(float x, float y, bool down)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			if (down) Input.buttonDown = true; else Input.buttonUp = true;
		}

		public static void SetTouch(int id, float x, float y, TouchPhase phase)
		{
			Input.touchList.RemoveAll(t => t.fingerId == id);
			Input.touchList.Add(new Touch { fingerId = id, position = new Vector2(x, y), phase = phase });
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static List<Touch> touchList = new List<Touch>();
		internal static bool buttonDown, buttonUp;
		public static Vector3 mousePosition;
		public static bool multiTouchEnabled { get; set; }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		/// <summary>True in the one frame of a press.</summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }
	}

	public static class PlayerPrefs
	{
		internal static SortedDictionary<string, int> values = new SortedDictionary<string, int>();
		public static int GetInt(string key) { int v; values.TryGetValue(key, out v); return v; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get { return Engine.scenes.Keys.ToList().IndexOf(loadedLevelName); } }

		/// <summary>Takes effect at the end of the frame; a scene the host did not register is not loaded.</summary>
		public static void LoadLevel(string name)
		{
			if (Engine.scenes.ContainsKey(name)) Engine.sceneToLoad = name;
			else Debug.Log("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
		}
		public static void LoadLevel(int index) { LoadLevel(index >= 0 && index < Engine.scenes.Count ? Engine.scenes.Keys.ElementAt(index) : "#" + index); }
		public static float GetStreamProgressForLevel(string name) { return Engine.scenes.ContainsKey(name) ? 1 : 0; }
	}

	public static class Resources
	{
		/// <summary>A registered prefab or asset; null for an unknown name.</summary>
		public static Object Load(string name) { Object o; Engine.resources.TryGetValue(name, out o); return o; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Output(message == null ? "Null" : message.ToString()); }
	}
}
