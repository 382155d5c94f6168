using UnityEngine;
using UnityEngine.UI;
using static Example.SceneKit;

namespace Example
{
	/// <summary>
	/// Level 0, "main": the home canvas and the game's managers, with the names, tags and public fields
	/// that the scripts look up.
	/// </summary>
	public static class MainScene
	{
		public static void Register()
		{
			Engine.RegisterScene("main", Build);
		}

		public static void Build()
		{
			Add<GoogleAnalytics>(Root("analytics", false));
			Add<iPaymnetManager>(Root("payments", false));

			Transform home = Root("home");
			Add<Canvas>(home);
			Add<Animator>(home);
			Add<AudioSource>(home);
			Add<BCMCActivity>(home);
			BCHomeArea area = Add<BCHomeArea>(home);

			Transform buttons = Ui(home, "buttons");
			Ui<Animator>(buttons, "mmode");
			Ui<PressedMMode>(buttons, "mmode").home = home;
			Ui<Animator>(buttons, "events").enabled = false;
			Ui<EventPressed>(buttons, "events");
			Ui<Animator>(home, "arrower");
			Ui<BCArrowerHead>(home, "arrower").home = home;
			BuildDownBar(home);
			BuildExitGame(home);
			BuildShop(home);
			Ui(home, "bupper/objects");
			Ui<Text>(home, "haved/take");

			Transform events = Root("events", false);
			Add<iEventsManager>(events).avents = buttons.Find("events");

			Transform game = Root("gamecanvas");
			BCSetNewDayGoal goals = Add<BCSetNewDayGoal>(game);
			goals.haved = (RectTransform)home.Find("haved");
			goals.dgmiss = (RectTransform)Ui(game, "dgmiss");
			goals.dgcod = (RectTransform)Inactive(Ui(game, "dgcod"));
			Ui<Image>(goals.dgcod, "bg/cup");
			Ui<Text>(goals.dgcod, "bg/tag");
			goals.cups = new[] { new Sprite { name = "cup0" }, new Sprite { name = "cup1" }, new Sprite { name = "cup2" } };
			area.manager = game;
		}

		static void BuildDownBar(Transform home)
		{
			Transform downbar = Ui(home, "downbar");
			HomeDownBar bar = Add<HomeDownBar>(downbar);
			bar.havetoken = Ui<Text>(downbar, "token/count");
			bar.txts = Ui<Text>(downbar, "machine");
			Ui<Text>(downbar, "machine/dtxt");
			Ui<Text>(Inactive(Ui(downbar, "fideo")), "utxt");
			bar.moreff = Inactive(Ui(downbar, "moreff"));
			bar.upbar = (RectTransform)Ui(home, "bupper");
		}

		static void BuildExitGame(Transform home)
		{
			Transform window = Inactive(Ui(home, "exitgame/window"));
			Add<BCMainWarnings>(window);
			foreach (string path in new[] { "bg/text", "bg/nexit/text", "bg/exit/text" }) Ui<Text>(window, path);
			Inactive(Ui(window, "bg/tsw"));
			Inactive(Ui(window, "bg/imge"));
		}

		static void BuildShop(Transform home)
		{
			Transform shop = Ui(home, "shop");
			GameShop gs = Add<GameShop>(shop);
			gs.goo = (RectTransform)Ui(shop, "goo");
			gs.bgroup = Ui(shop, "bugroup");
			foreach (string path in new[] { "caption/cap", "warning/bg/text", "warning/bg/shop/text", "product/scroller/oncef/txt" })
				Ui<Text>(shop, path);
			Inactive(shop.Find("warning"));
			Ui(shop, "close");
		}
	}
}
