// Plain stand-in for the Unity engine, not the engine: the player loop, time, scenes, screen, input and saved preferences.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	// The host calls Frame once a frame; a frame lasts a fixed 0.02 s, so runs repeat exactly.
	public static class PlayerLoop
	{
		internal static List<(Object obj, float time)> destroys = new List<(Object, float)>();
		internal static List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		static List<(MonoBehaviour behaviour, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();

		public static void Frame()
		{
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Input.NextFrame();
			foreach (MonoBehaviour b in Behaviours(false))
			{
				b.started = true;
				b.Call("Start", null, out object routine);
				if (routine is IEnumerator e && e.MoveNext()) coroutines.Add((b, e));
			}
			// FixedUpdate and the physics step run exactly once per frame here, while Unity may
			// run them zero or several times in a frame to keep pace with fixed time.
			if (Time.timeScale > 0)
			{
				Call("FixedUpdate");
				Physics.Step();
			}
			Call("Update");
			foreach (var i in invokes.Where(i => i.time <= Time.time).ToArray())
			{
				invokes.Remove(i);
				if (i.behaviour) i.behaviour.Call(i.method);
			}
			// A coroutine waits only on an unfinished AsyncOperation; any other yielded value,
			// WaitForSeconds included, resumes it on the next frame, unlike Unity.
			foreach (var c in coroutines.ToArray())
				if (!c.behaviour || !(c.routine.Current is AsyncOperation op && !op.isDone) && !c.routine.MoveNext())
					coroutines.Remove(c);
			Call("LateUpdate");
			GUI.calls.Clear();
			GUI.matrix = Matrix4x4.identity;
			Call("OnGUI");
			foreach (var d in destroys.Where(d => d.time <= Time.time).ToArray())
			{
				destroys.Remove(d);
				Remove(d.obj);
			}
			Application.LoadPending();
		}

		static List<MonoBehaviour> Behaviours(bool started)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.scene.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour b && b.enabled && b.started == started) list.Add(b);
			return list;
		}

		static void Call(string method)
		{
			foreach (MonoBehaviour b in Behaviours(true)) b.Call(method);
		}

		internal static void Remove(Object obj)
		{
			if (obj is Component c)
				c.gameObject.components.Remove(c);
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
				go.transform.Attach(null);
				GameObject.scene.Remove(go);
				foreach (Component part in go.components) part.destroyed = true;
			}
			obj.destroyed = true;
		}

		internal static void Clear()
		{
			foreach (GameObject go in GameObject.scene.ToArray()) Remove(go);
			destroys.Clear();
			invokes.Clear();
			coroutines.Clear();
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float timeSinceLevelLoad;
		// At 0, time, FixedUpdate and Invokes stop; Update and OnGUI go on.
		public static float timeScale = 1;
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		// The host registers a builder for each build index, and hears what the game asks of the outside.
		public static Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static Action<string> report = s => { };
		public static bool quit;
		static int pending = -1;
		static AsyncOperation pendingOperation;

		public static bool isPlaying { get { return true; } }

		// The scene is replaced at the end of the frame.
		public static void LoadLevel(int index) { pending = index; }
		public static AsyncOperation LoadLevelAsync(int index)
		{
			pending = index;
			return pendingOperation = new AsyncOperation();
		}

		public static void OpenURL(string url) { report("open URL " + url); }
		public static void Quit()
		{
			quit = true;
			report("quit");
		}

		internal static void LoadPending()
		{
			if (pending < 0) return;
			int index = pending;
			pending = -1;
			PlayerLoop.Clear();
			Physics.inside.Clear();
			Time.timeSinceLevelLoad = 0;
			report("scene " + index + " loaded");
			levels[index]();
			if (pendingOperation != null) pendingOperation.isDone = true;
			pendingOperation = null;
		}
	}

	public static class Screen
	{
		public static int width;
		public static int height;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	// The host sets what is held; positions have the engine's origin, bottom-left.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static Vector3 acceleration;
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<string> keysDown = new HashSet<string>();
		public static Dictionary<int, Vector2> fingers = new Dictionary<int, Vector2>();
		public static Touch[] touches = new Touch[0];
		static bool held, wasHeld;
		static HashSet<string> keys = new HashSet<string>();
		static Dictionary<int, Vector2> lastFingers = new Dictionary<int, Vector2>();

		/// <summary>
		/// Axis values come back exactly as the host set them, with none of the smoothing that
		/// Unity applies to keyboard axes.
		/// </summary>
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
		public static bool GetKeyDown(string name) { return keys.Contains(name); }
		/// <summary>
		/// Only button 0 is tracked, and any other button number always reports false, whereas
		/// Unity reports the other mouse buttons too.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }

		internal static void NextFrame()
		{
			wasHeld = held;
			held = mouseHeld;
			keys = new HashSet<string>(keysDown);
			keysDown.Clear();
			List<Touch> list = new List<Touch>();
			foreach (var f in fingers)
			{
				TouchPhase phase = !lastFingers.TryGetValue(f.Key, out Vector2 last) ? TouchPhase.Began : (Vector3)last == f.Value ? TouchPhase.Stationary : TouchPhase.Moved;
				list.Add(new Touch { fingerId = f.Key, position = f.Value, phase = phase });
			}
			foreach (var f in lastFingers)
				if (!fingers.ContainsKey(f.Key)) list.Add(new Touch { fingerId = f.Key, position = f.Value, phase = TouchPhase.Ended });
			touches = list.ToArray();
			lastFingers = new Dictionary<int, Vector2>(fingers);
		}
	}

	// Kept in a plain file, PlayerPrefs.txt, in the folder that the host names.
	public static class PlayerPrefs
	{
		public static string folder = ".";
		static Dictionary<string, int> values;
		static string loadedFrom;

		static string Path { get { return System.IO.Path.Combine(folder, "PlayerPrefs.txt"); } }
		static Dictionary<string, int> Values
		{
			get
			{
				if (loadedFrom == Path) return values;
				loadedFrom = Path;
				values = new Dictionary<string, int>();
				if (File.Exists(Path))
					foreach (string line in File.ReadAllLines(Path))
						values[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
				return values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { return Values.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		/// <summary>
		/// Only Save writes the file, so values set and never saved are lost, whereas Unity also
		/// writes preferences when the application quits.
		/// </summary>
		public static void Save() { File.WriteAllLines(Path, Values.Select(v => v.Key + "=" + v.Value)); }
	}
}
