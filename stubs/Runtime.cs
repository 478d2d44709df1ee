// Stand-in for the Unity engine's runtime services: Time, Screen, Application, Input, the
// immediate-mode GUI, PlayerPrefs, coroutine yields, Debug, and the Android/Handheld bridge.
// Input, screen size and platform are fed by the host through UnityEngine.Host.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application
	{
		internal static int? pendingLevel;
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.Android;
		public static void LoadLevel(int index) { pendingLevel = index; }
		public static void Quit() { Host.QuitRequested = true; }
		public static void OpenURL(string url) { Host.OpenedUrls.Add(url); }
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow, Mouse0, Mouse1, Mouse2
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static List<Touch> touches = new List<Touch>();
		internal static Vector2? guiClick;
		internal static bool mouseDown;

		public static bool GetKey(KeyCode key) { return held.Contains(key) || down.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool anyKeyDown { get { return down.Count > 0 || mouseDown; } }
		/// <summary>
		/// An axis the host never set reads 0 here, where Unity throws for an axis that is not set
		/// up in the Input Manager.
		/// </summary>
		public static float GetAxis(string axisName) { axes.TryGetValue(axisName, out float v); return v; }
		/// <summary>
		/// Only "Jump" exists here, mapped to Space, and any other name gives false, where Unity
		/// throws for a button that is not set up.
		/// </summary>
		public static bool GetButton(string buttonName) { return buttonName == "Jump" && GetKey(KeyCode.Space); }
		public static bool GetMouseButton(int button) { return button == 0 && mouseDown; }
		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		internal static void EndFrame()
		{
			down.Clear(); touches.Clear(); guiClick = null; mouseDown = false;
		}
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public float fixedWidth, fixedHeight;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
		public GUIStyle horizontalSlider = new GUIStyle();
		public GUIStyle horizontalSliderThumb = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		static void Draw(string kind, Rect position, string what) { Host.Drawn.Add(new Host.DrawnItem(kind, what, position)); }
		static string NameOf(Texture image) { return image == null ? "(no texture)" : image.name; }

		/// <summary>Draws the button; true when the host's click of this frame falls in it and no button before took it.</summary>
		public static bool Button(Rect position, string text, GUIStyle style) { return Press(position, text); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Press(position, NameOf(image)); }
		public static bool Button(Rect position, string text) { return Press(position, text); }
		public static bool Button(Rect position, Texture image) { return Press(position, NameOf(image)); }

		static bool Press(Rect position, string what)
		{
			Draw("Button", position, what);
			// The click is tested against the raw rect, with GUI.matrix and the style left out,
			// where Unity transforms GUI rects by GUI.matrix.
			if (!Input.guiClick.HasValue || !position.Contains(Input.guiClick.Value)) return false;
			Input.guiClick = null;
			return true;
		}

		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, text); }
		public static void Box(Rect position, Texture image) { Draw("Box", position, NameOf(image)); }
		public static void DrawTexture(Rect position, Texture image) { Draw("Texture", position, NameOf(image)); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { Draw("Texture", position, NameOf(image)); }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();

		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }

		/// <summary>Writes the prefs to Host.PrefsPath when the host has set one.</summary>
		public static void Save()
		{
			if (Host.PrefsPath == null) return;
			System.IO.File.WriteAllLines(Host.PrefsPath, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
		}

		internal static void Read(string path)
		{
			values.Clear();
			if (!System.IO.File.Exists(path)) return;
			foreach (string[] f in System.IO.File.ReadAllLines(path).Select(l => l.Split('\t')).Where(f => f.Length == 3))
				values[f[0]] = f[1] == "int" ? (object)int.Parse(f[2]) : f[2];
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		internal bool done;
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Log.Add(message == null ? "Null" : message.ToString()); }
		/// <summary>An editor-only scene-view line: there is no scene view here, so it draws nothing.</summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		/// <summary>
		/// Layers named in a project's settings are unknown here and give -1, where Unity resolves
		/// them.
		/// </summary>
		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
	}

	public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1, Small = 2, InversedSmall = 3 }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { Host.AndroidCalls.Add("Handheld.SetActivityIndicatorStyle(" + style + ")"); }
		public static void StartActivityIndicator() { Host.AndroidCalls.Add("Handheld.StartActivityIndicator"); }
	}

	/// <summary>A Java object on the device: there is no Java VM here, so calls are recorded in Host.AndroidCalls.</summary>
	public class AndroidJavaObject
	{
		readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public void Call(string methodName, params object[] args) { Host.AndroidCalls.Add(className + "." + methodName); }
		/// <summary>
		/// Builds a T from the string "className.fieldName" here, instead of reading the Java
		/// static field as Unity does.
		/// </summary>
		public T GetStatic<T>(string fieldName) { return (T)Activator.CreateInstance(typeof(T), className + "." + fieldName, new object[0]); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
