// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUISkin, GUIStyle): nothing is drawn; what
// would be drawn is kept as text lines for the frame, and buttons and sliders answer the host's input
// (Host.cs). Not Unity.

namespace UnityEngine
{
	public class GUIStyle
	{
	}

	public class GUISkin : Object
	{
		public GUIStyle GetStyle(string styleName)
		{
			return new GUIStyle();
		}
	}

	public class GUILayoutOption
	{
	}

	public class GUI
	{
		public delegate void WindowFunction(int id);

		static GUISkin current;
		static readonly GUISkin builtIn = new GUISkin();

		/// <summary>Null gives the default skin, as in Unity.</summary>
		public static GUISkin skin { get { return current ?? builtIn; } set { current = value; } }

		public static void Label(Rect position, string text)
		{
			Host.Draw(text);
		}

		public static void Box(Rect position, string text)
		{
			Host.Draw("[" + text + "]");
		}

		public static bool Button(Rect position, string text)
		{
			return Host.Button(text);
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			Host.Draw("== " + text + " ==");
			func(id);
			return clientRect;
		}
	}

	public class GUILayout
	{
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void Space(float pixels) { }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

		public static void Label(string text, params GUILayoutOption[] options)
		{
			Host.Draw(text);
		}

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			return Host.Button(text);
		}

		public static string TextField(string text, params GUILayoutOption[] options)
		{
			Host.Draw(text.Trim());
			return text;
		}

		/// <summary>Gives the host's value on a frame that it sets one.</summary>
		public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options)
		{
			value = Host.slider ?? value;
			Host.Draw(string.Format("<slider {0} ({1}..{2})>", value, leftValue, rightValue));
			return value;
		}
	}
}
