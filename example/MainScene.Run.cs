using UnityEngine;
using UnityEngine.UI;
using static Example.SceneKit;

namespace Example
{
	public static partial class MainScene
	{
		/// <summary>The run world and the in-game canvas.</summary>
		static partial void BuildRun()
		{
			Transform game = Root("gamecanvas");
			BCSetNewDayGoal goals = Add<BCSetNewDayGoal>(game);
			goals.dgmiss = (RectTransform)Ui(game, "dgmiss");
			goals.dgcod = (RectTransform)Inactive(Ui(game, "dgcod"));
			Ui<Image>(goals.dgcod, "bg/cup");
			Ui<Text>(goals.dgcod, "bg/tag");
			goals.cups = new[] { new Sprite { name = "cup0" }, new Sprite { name = "cup1" }, new Sprite { name = "cup2" } };
		}
	}
}
