// Stand-in for Unity Ads (UnityEngine.Advertisements): the service is ready a frame after
// Initialize, and Show prints the ad.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static int readyFrame = -1;
		static string game;

		public static void Initialize(string gameId, bool testMode)
		{
			game = gameId;
			readyFrame = World.frame + 1;
		}

		public static bool IsReady() => readyFrame >= 0 && World.frame >= readyFrame;

		public static void Show() => Debug.Log("Unity Ads: ad shown for " + game);

		internal static void Reset() => readyFrame = -1;
	}
}
