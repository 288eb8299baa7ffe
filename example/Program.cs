// The start: does the engine's part for the game's scripts. It builds the prefabs and the build's
// three scenes (Scenes.cs), loads scene 0 and runs frames of 1/60 s on typed commands.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
	/// <summary>
	/// Reads commands line by line until input ends or World.quit is set, then saves the prefs.
	/// --debug anywhere in args turns on the debug wiring, and --seed takes the argument after it
	/// as an int seed.
	/// </summary>
	public static void Main(string[] args)
	{
		// IndexOf gives -1 when --seed is absent, so no seed is used. A --seed with nothing after
		// it makes args[seed + 1] throw.
		int seed = Array.IndexOf(args, "--seed");
		Boot("player.prefs", Array.IndexOf(args, "--debug") >= 0, seed >= 0 ? int.Parse(args[seed + 1]) : (int?)null);
		string line;
		while (!World.quit && (line = Console.ReadLine()) != null) Do(line);
		PlayerPrefs.Save();
	}

	/// <summary>A fresh start of the program: the prefs file is read back, scene 0 is loaded.</summary>
	public static void Boot(string prefsFile, bool debug, int? seed)
	{
		World.prefsFile = prefsFile;
		World.Reset();
		// The seed is set before the prefabs and scenes are built, so every Random draw of the run
		// follows from it.
		if (seed.HasValue) UnityEngine.Random.InitState(seed.Value);
		// Scenes.MainMenu and Scenes.Game read this flag while they build, so it must be set
		// before any scene loads.
		Scenes.debug = debug;
		World.BuildAssets(Scenes.BuildPrefabs);
		// The scenes are added in build order: Splash, then MainMenu, then Game.
		World.scenes.Add(Scenes.Splash);
		World.scenes.Add(Scenes.MainMenu);
		World.scenes.Add(Scenes.Game);
		// Extra ball drops on extraBallLayer pass through bricks instead of hitting them.
		Physics2D.IgnoreLayerCollision(Scenes.extraBallLayer, Scenes.brickLayer);
		SceneManager.LoadScene(0);
		// One frame runs so scene 0's objects are live before the first command.
		Frames(1);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count && !World.quit; i++) World.Step();
	}

	public static void Do(string line)
	{
		// RemoveEmptyEntries drops repeated spaces, and a blank line prints nothing.
		string[] p = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) return;
		Console.WriteLine("> " + line);
		switch (p[0])
		{
			case "wait":
				// Seconds become whole frames. For example, wait 0.5 with a frameTime of 1/60 runs
				// 30 frames, and wait 0.01 rounds 0.6 up to 1 frame.
				Frames((int)Math.Round(Number(p[1]) / World.frameTime));
				break;
			case "drag":
				// The points are mouse positions. The button is held for seven frames while the
				// pointer moves in six equal steps from the first point to the second. It is then
				// released, and one more frame runs so the release is seen.
				Vector3 from = new Vector3(Number(p[1]), Number(p[2])), to = new Vector3(Number(p[3]), Number(p[4]));
				Input.mousePosition = from;
				Input.SetKey(KeyCode.Mouse0, true);
				for (int i = 0; i <= 6; i++) { Input.mousePosition = from + (to - from) * (i / 6f); Frames(1); }
				Input.SetKey(KeyCode.Mouse0, false);
				Frames(1);
				break;
			case "click":
				// TYPE is looked up in the game's assembly, and the first active object of it gets
				// METHOD called, with NUMBER as a single int if one is given. An exception thrown
				// inside the method is printed and the loop goes on.
				string[] handler = p[1].Split('.');
				Type type = typeof(BallManager).Assembly.GetType(handler[0]);
				object target = type == null ? null : typeof(Object).GetMethod("FindObjectOfType").MakeGenericMethod(type).Invoke(null, null);
				if (target == null) { Console.WriteLine("no active " + handler[0]); break; }
				try { type.GetMethod(handler[1]).Invoke(target, p.Length > 2 ? new object[] { int.Parse(p[2]) } : null); }
				catch (TargetInvocationException e) { Console.WriteLine("Exception in " + p[1] + ": " + e.InnerException); }
				break;
			case "key":
				// Key names follow KeyCode. The key is held for one frame and released for the
				// next.
				KeyCode key = Enum.Parse<KeyCode>(p[1]);
				Input.SetKey(key, true);
				Frames(1);
				Input.SetKey(key, false);
				Frames(1);
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("commands: wait SECONDS | drag X1 Y1 X2 Y2 | click TYPE.METHOD [NUMBER] | key NAME | show");
				break;
		}
	}

	/// <summary>
	/// Uses the invariant culture, so 0.5 parses the same under any system locale.
	/// </summary>
	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>The screen: the scene's build index, then each active text, image and sprite.</summary>
	static void Show()
	{
		Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex);
		foreach (GameObject go in World.Objects)
		{
			// Objects hidden by themselves or by a parent are skipped.
			if (!go.activeInHierarchy) continue;
			if (go.GetComponent<Text>() is Text text) Console.WriteLine("  " + go.name + ": " + text.text);
			if (go.GetComponent<TextMesh>() is TextMesh mesh) Console.WriteLine("  " + go.name + ": " + mesh.text + " at " + go.transform.position);
			if (go.GetComponent<Image>() is Image image)
				Console.WriteLine("  " + go.name + ": [" + image.sprite?.name + "]" + (go.GetComponent<Outline>() is Outline outline && outline.enabled ? " outlined" : ""));
			if (go.GetComponent<SpriteRenderer>() is SpriteRenderer sprite)
				Console.WriteLine(FormattableString.Invariant($"  {go.name}: <{sprite.sprite?.name}> {sprite.color.r:F2}, {sprite.color.g:F2}, {sprite.color.b:F2} at {(Vector2)go.transform.position}"));
		}
	}
}
