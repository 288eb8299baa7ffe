// Stand-in for Unity's runtime services: Time, Input, Camera, Debug, Application, PlayerPrefs,
// SceneManager and the Inspector attributes. Input and the screen are fed by the start.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, time, timeScale = 1f;
	}

	public enum KeyCode { Mouse0, Q, R, Escape }

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);

		/// <summary>The start presses or releases a key (or mouse button) for the next frame.</summary>
		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed && held.Add(key)) down.Add(key);
			if (!pressed && held.Remove(key)) up.Add(key);
		}
		internal static void Clear() { down.Clear(); up.Clear(); }
	}

	public class Camera : Behaviour
	{
		/// <summary>The start's fixed screen, in pixels.</summary>
		public const int screenWidth = 600, screenHeight = 1000;
		public float orthographicSize = 5f;

		/// <summary>
		/// Unity returns the first enabled camera tagged MainCamera, but the enabled flag is not
		/// checked here.
		/// </summary>
		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unitsPerPixel = orthographicSize * 2 / screenHeight;
			return transform.position + new Vector3((p.x - screenWidth / 2f) * unitsPerPixel, (p.y - screenHeight / 2f) * unitsPerPixel, p.z);
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static void Quit() { Debug.Log("Application.Quit"); World.quit = true; }
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
	}

	/// <summary>Kept in memory; Save writes World.prefsFile, which the next start reads back.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteKey(string key) => values.Remove(key);

		/// <summary>
		/// Unity also writes preferences when the application quits, but here only this call
		/// reaches the file.
		/// </summary>
		public static void Save()
		{
			if (World.prefsFile == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> kv in values) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(World.prefsFile, lines);
		}

		internal static void Load()
		{
			values.Clear();
			if (World.prefsFile == null || !File.Exists(World.prefsFile)) return;
			foreach (string line in File.ReadAllLines(World.prefsFile))
			{
				int eq = line.LastIndexOf('=');
				values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
			}
		}
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class HideInInspector : Attribute { }
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		/// <summary>Takes effect at the start of the next frame.</summary>
		public static void LoadScene(int sceneBuildIndex) => World.pendingScene = sceneBuildIndex;
		public static Scene GetActiveScene() => new Scene { buildIndex = World.activeScene };
	}
}
