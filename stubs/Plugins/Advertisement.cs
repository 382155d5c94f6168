// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements.Advertisement): no ad service here; it is
// ready once initialised, and Show() records the ad shown.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static string gameId { get; private set; }
		public static int shown { get; private set; }
		public static void Initialize(string appId) { gameId = appId; }
		public static bool IsReady() { return gameId != null; }
		public static void Show() { shown++; }
	}
}
