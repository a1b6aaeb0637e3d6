// The host's side of the engine stand-in, no part of Unity: the scene, frames run in Unity's order,
// level loads through the host's builder, the player's input, what the GUI drew and what the
// stand-ins printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameStep = 0.02f;

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		static List<Routine> routines = new List<Routine>();
		static List<string> drawn = new List<string>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		static float clock;

		internal static string[] levels;
		static Action<string> builder;
		internal static int? loading;

		public static bool quit;
		public static List<string> printed = new List<string>();

		// Input for the coming frame; keys, touches, the button and the slider last that frame only.
		public static Vector3 acceleration;
		public static List<KeyCode> keys = new List<KeyCode>();
		public static Touch[] touches = new Touch[0];
		public static string pressed;
		public static float? slider;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float until;
		}

		/// <summary>Starts the game afresh with the build's levels; level 0 is built at once.</summary>
		public static void Start(string[] levelNames, Action<string> build)
		{
			levels = levelNames;
			builder = build;
			scene.Clear();
			doomed.Clear();
			routines.Clear();
			printed.Clear();
			PlayerPrefs.DeleteAll();
			Random.generator = new System.Random(3);
			Time.timeScale = 1;
			quit = false;
			acceleration = new Vector3();
			Application.loadedLevel = 0;
			builder(levels[0]);
		}

		/// <summary>What the GUI drew on the last frame, a line an element.</summary>
		public static string Screen { get { return string.Join("\n", drawn); } }

		/// <summary>The active objects of the scene.</summary>
		public static List<GameObject> Objects()
		{
			return scene.Where(g => g.activeInHierarchy).ToList();
		}

		public static void Print(string line)
		{
			printed.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>A template outside the scene: no calls, not found.</summary>
		public static void Prefab(GameObject template)
		{
			scene.Remove(template);
		}

		/// <summary>Calls the method of that name, whatever its access, on each live behaviour of the object.</summary>
		public static void Message(GameObject target, string method, params object[] args)
		{
			foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
				Call(behaviour, method, args);
		}

		public static void Frame()
		{
			Time.deltaTime = FrameStep * Time.timeScale;
			clock += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b) && !b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b) && b.awoken && !b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b) && b.started)
					Call(b, "Update");
			foreach (Routine r in routines.ToList())
				if (Live(r.owner) && clock >= r.until - 0.0001f)
				{
					routines.Remove(r);
					Resume(r.owner, r.steps);
				}
			foreach (Animation a in Objects().SelectMany(g => g.components.OfType<Animation>()))
				a.Step(Time.deltaTime);
			drawn = new List<string>();
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b) && b.started)
					Call(b, "OnGUI");
			pressed = null;
			slider = null;
			keys.Clear();
			touches = new Touch[0];
			EndOfFrame();
		}

		static void EndOfFrame()
		{
			foreach (Object o in doomed)
			{
				Component component = o as Component;
				if (component != null)
				{
					component.destroyed = true;
					component.gameObject.components.Remove(component);
				}
				else
					scene.Where(g => Under(g, (GameObject)o)).ToList().ForEach(Remove);
			}
			doomed.Clear();
			if (loading != null)
			{
				Application.loadedLevel = loading.Value;
				loading = null;
				scene.ToList().ForEach(Remove);
				routines.Clear();
				builder(levels[Application.loadedLevel]);
			}
		}

		static void Remove(GameObject g)
		{
			scene.Remove(g);
			g.components.ForEach(c => c.destroyed = true);
		}

		static bool Under(GameObject g, GameObject ancestor)
		{
			return g == ancestor || (g.transform.parent != null && Under(g.transform.parent.gameObject, ancestor));
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Objects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Live(MonoBehaviour b)
		{
			return !b.destroyed && b.gameObject.activeInHierarchy;
		}

		static void Call(MonoBehaviour b, string method, params object[] args)
		{
			string key = b.GetType().FullName + "." + method;
			MethodInfo found;
			if (!messages.TryGetValue(key, out found))
				messages[key] = found = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null && !b.destroyed)
				found.Invoke(b, found.GetParameters().Length == args.Length ? args : new object[0]);
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator steps)
		{
			if (!steps.MoveNext())
				return;
			WaitForSeconds wait = steps.Current as WaitForSeconds;
			routines.Add(new Routine { owner = owner, steps = steps, until = clock + (wait == null ? 0 : wait.seconds) });
		}

		internal static GameObject Copy(GameObject original)
		{
			GameObject copy = new GameObject(original.name + "(Clone)") { active = original.active };
			copy.components.Clear();
			Dictionary<object, object> counterpart = new Dictionary<object, object> { { original, copy } };
			foreach (Component c in original.components)
			{
				Component clone = c.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				counterpart[c] = clone;
			}
			// Script fields that pointed at the original or its components point at the copy's.
			foreach (Component clone in copy.components)
				for (Type t = clone.GetType(); t != null; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(clone), to;
						if (value is Object && counterpart.TryGetValue(value, out to))
							f.SetValue(clone, to);
					}
			return copy;
		}

		internal static void Draw(string text)
		{
			drawn.Add(text);
		}

		/// <summary>True on the frame the host presses the button with that text.</summary>
		internal static bool Button(string text)
		{
			Draw("<" + text + ">");
			if (pressed != text)
				return false;
			pressed = null;
			return true;
		}
	}
}
