// Drives the start (example/) as a player would: typed commands, then a look at the screen,
// the saved preferences and the scene's objects. The engine is one static world: no parallel runs.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	protected const string toMenu = "wait 3.1", toGame = "click MainMenuManager.Button_Play";
	/// <summary>From the resting launch ball straight up, or aimed at a world point.</summary>
	protected const string shootUp = "drag 300 500 300 300";
	protected static readonly string prefs = Path.GetFullPath("test.prefs");

	/// <summary>A fresh start with no saved data (unless kept), at the splash.</summary>
	protected static string Start(bool debug = false, int seed = 2, bool keepPrefs = false)
	{
		if (!keepPrefs) File.Delete(prefs);
		return Capture(() => Host.Boot(prefs, debug, seed));
	}

	protected static string Do(params string[] commands) => Capture(() => { foreach (string c in commands) Host.Do(c); });

	/// <summary>The menu, then the game scene with the player enabled.</summary>
	protected static string Game(bool debug = false, int seed = 2) => Start(debug, seed) + Do(toMenu, toGame, "wait 1.3");

	protected static string Capture(Action action)
	{
		TextWriter old = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); } finally { Console.SetOut(old); }
		Assert.DoesNotContain("Exception", output.ToString());
		return output.ToString();
	}

	/// <summary>Runs frames until the condition holds; fails after the given seconds.</summary>
	protected static string Until(Func<bool> condition, float seconds = 30)
	{
		string output = "";
		for (float t = 0; !condition(); t += 0.05f)
		{
			Assert.True(t < seconds, "timed out");
			output += Do("wait 0.05");
		}
		return output;
	}

	/// <summary>Aims the next volley at a world point, pulling from the screen's middle.</summary>
	protected static string ShootAt(Vector3 target)
	{
		Vector3 from = BallManager.scrStatic_ballManager.go_ballsNumberParent.transform.position;
		Vector3 pull = (target - from) * 50;
		return Do($"drag 300 500 {300 - pull.x:F1} {500 - pull.y:F1}");
	}

	protected static int Scene => SceneManager.GetActiveScene().buildIndex;
	protected static string Label(string name) => GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;
	protected static bool Shown(string name) => GameObject.Find(name) != null;
	protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
	protected static GameObject[] Named(string prefix) => World.Objects.Where(o => o.name.StartsWith(prefix)).ToArray();
	protected static bool RoundReady => BallManager.scrStatic_ballManager.b_canShoot;
	protected static System.Collections.Generic.List<Brick> Bricks => BrickManager.scrStatic_brickManager.scrList_spawnedBricks;

	/// <summary>Round 1 shot up, then round 2's extra-ball pickup shot at: round 3 has two balls.</summary>
	protected static string PickUpExtraBall()
	{
		string output = Do(shootUp) + Until(() => RoundReady);
		output += ShootAt(GameObject.FindWithTag("powerUp_extraBall").transform.position);
		return output + Until(() => RoundReady);
	}

	/// <summary>Under --debug, seven rows cheated in before round 1 lets the player shoot: a loss.</summary>
	protected static readonly string[] loseQuickly = { toMenu, toGame, "wait 0.25", "key Q", "key Q", "key Q", "key Q", "key Q", "key Q", "key Q", "wait 2.5" };
}
