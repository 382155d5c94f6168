using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	/// <summary>
	/// Level 0, "main": the run world, the home canvas and the game's managers, with the names, tags and
	/// public fields that the scripts look up. Each area is built in its own file, in this order, so that
	/// later areas can wire fields to objects of earlier ones.
	/// </summary>
	public static partial class MainScene
	{
		public static void Register()
		{
			Engine.RegisterScene("main", Build);
		}

		public static void Build()
		{
			ClearClips();
			Add<GoogleAnalytics>(Root("analytics", false));
			Add<iPaymnetManager>(Root("payments", false));
			BuildRun();
			BuildEnemies();
			BuildHome();
			BuildShop(Find("home"));
			BuildEvents(Find("home"));
			BuildLevels();
		}

		static partial void BuildRun();
		static partial void BuildEnemies();
		static partial void BuildShop(Transform home);
		static partial void BuildEvents(Transform home);
		static partial void BuildLevels();
	}
}
