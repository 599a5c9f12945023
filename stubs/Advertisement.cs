// Stand-in for Unity's ad service: no ads are fetched; Show() prints a line and counts it.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported = true;
		public static bool allowPrecache;
		public static string gameId;
		public static int shown;

		public static void Initialize(string appId, bool testMode)
		{
			gameId = appId;
		}

		public static bool isReady()
		{
			return gameId != null;
		}

		public static void Show()
		{
			shown++;
			System.Console.WriteLine("ad shown");
		}
	}
}
