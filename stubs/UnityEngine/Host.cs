// Plain stand-in of the Unity engine (not Unity): the host side that loads scenes, runs frames,
// takes typed touches and quits; it prints what happens, one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static string nextScene;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		// Every line printed, for the tests to read.
		public static readonly List<string> Log = new List<string>();

		public static void Register(string scene, Action build) { scenes[scene] = build; }

		// A new start: time 0, the engine's defaults, PlayerPrefs read from its file, then the scene.
		public static void Start(string scene)
		{
			Time.frame = 0;
			Physics.gravity = new Vector3(0, -9.81f, 0);
			Input.typed = null;
			Log.Clear();
			PlayerPrefs.Load();
			Load(scene);
		}

		// A touch at screen pixel (x, y), taken in one frame.
		public static void Touch(float x, float y)
		{
			Input.typed = new Touch { position = new Vector2(x, y), phase = TouchPhase.Began };
			Frame();
			Input.typed = null;
		}

		public static void Run(float seconds)
		{
			for (int frames = (int)Math.Round(seconds * 60); frames > 0; frames--) Frame();
		}

		public static void Quit()
		{
			foreach (MonoBehaviour behaviour in Behaviours()) Send(behaviour, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		internal static void Print(string line)
		{
			Log.Add(line);
			Console.WriteLine(FormattableString.Invariant($"[{Time.now:0.00}] {line}"));
		}

		internal static List<GameObject> Live() { return objects.FindAll(obj => obj.activeSelf); }

		static void Load(string scene)
		{
			foreach (GameObject obj in objects) obj.destroyed = true;
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			Physics.touching.Clear();
			nextScene = null;
			Print("scene " + scene);
			scenes[scene]();
			foreach (MonoBehaviour behaviour in Behaviours()) Send(behaviour, "Awake");
		}

		static void Frame()
		{
			foreach (MonoBehaviour behaviour in Behaviours())
				if (!behaviour.started)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			foreach (MonoBehaviour behaviour in Behaviours()) Send(behaviour, "FixedUpdate");
			Physics.Step();
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.gameObject.activeSelf) Send(behaviour, "Update");
			foreach (Routine routine in routines.ToArray())
				if (routine.due <= Time.now + 1e-4) Resume(routine);
			while (doomed.Count > 0)
			{
				GameObject obj = doomed[0];
				doomed.RemoveAt(0);
				if (obj.destroyed) continue;
				obj.destroyed = true;
				objects.Remove(obj);
				obj.transform.parent = null;
				foreach (Transform child in obj.transform.Children()) doomed.Add(child.gameObject);
				Print("destroyed " + obj.name);
			}
			if (nextScene != null) Load(nextScene);
			Time.frame++;
		}

		// Runs a routine on to its next yield; it is dropped with its object or when its object is hidden.
		internal static void Resume(Routine routine)
		{
			routines.Remove(routine);
			if (!routine.owner.gameObject || !routine.owner.gameObject.activeSelf || !routine.steps.MoveNext()) return;
			routine.due = Time.now + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 1 / 60.0);
			routines.Add(routine);
		}

		internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
			foreach (Component component in original.components)
				if (!(component is Transform)) copy.components.Add(component.CopyFor(copy));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Print("made " + copy.name + " " + position);
			foreach (Component component in copy.components)
				if (component is MonoBehaviour behaviour)
				{
					behaviour.started = false;
					Send(behaviour, "Awake");
				}
			if (copy.animation) copy.animation.Play();
			return copy;
		}

		// A prefab: an object kept out of the scene, never found nor updated, only copied.
		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			objects.Remove(prefab);
			return prefab;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject obj in Live())
				foreach (Component component in obj.components)
					if (component is MonoBehaviour behaviour) found.Add(behaviour);
			return found;
		}

		// A message goes to the method of that name, private ones too; a routine it returns is started.
		internal static void Send(MonoBehaviour behaviour, string message, params object[] args)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try
			{
				if (method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args) is IEnumerator routine)
					behaviour.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	// Kept in the plain text file PlayerPrefs.txt in the working folder, a key and its value a line.
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();

		internal static void Load()
		{
			values.Clear();
			if (!File.Exists(FileName)) return;
			foreach (string line in File.ReadAllLines(FileName))
			{
				int tab = line.IndexOf('\t');
				if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
			}
		}

		internal static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(FileName, lines);
		}

		public static void SetInt(string key, int value) { values[key] = FormattableString.Invariant($"{value}"); }
		public static void SetFloat(string key, float value) { values[key] = FormattableString.Invariant($"{value}"); }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return HasKey(key) ? int.Parse(values[key]) : 0; }
	}
}
