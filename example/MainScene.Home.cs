using UnityEngine;
using UnityEngine.UI;
using static Example.SceneKit;

namespace Example
{
	public static partial class MainScene
	{
		/// <summary>The home canvas: menu, upper bar, down bar, exit dialog.</summary>
		static void BuildHome()
		{
			Transform home = Root("home");
			Add<Canvas>(home);
			Add<Animator>(home);
			Add<AudioSource>(home);
			Add<BCMCActivity>(home);
			BCHomeArea area = Add<BCHomeArea>(home);
			area.manager = Find("gamecanvas");
			JoinRun(home);

			Transform buttons = Ui(home, "buttons");
			Ui<Animator>(buttons, "mmode");
			Ui<PressedMMode>(buttons, "mmode").home = home;
			Ui<Animator>(buttons, "events").enabled = false;
			Ui<EventPressed>(buttons, "events");
			Ui<Animator>(home, "arrower");
			Ui<BCArrowerHead>(home, "arrower").home = home;
			UpperBar(home);
			BuildDownBar(home);
			BuildExitGame(home);
			Ui<Text>(home, "haved/take");
			BCSetNewDayGoal goals = Find("gamecanvas").GetComponent<BCSetNewDayGoal>();
			goals.haved = (RectTransform)home.Find("haved");
		}

		/// <summary>A screen's upper bar "bupper" with its coin, gem and token counts under "objects".</summary>
		public static BCUpperBar UpperBar(Transform screen)
		{
			Transform bupper = Ui(screen, "bupper");
			BCUpperBar bar = Add<BCUpperBar>(bupper);
			bar.neotxt = Ui<Text>(bupper, "objects/neogen/text");
			bar.titantxt = Ui<Text>(bupper, "objects/titan/text");
			bar.tokentxt = Ui<Text>(bupper, "objects/token/text");
			BCUpperBar objects = Ui<BCUpperBar>(bupper, "objects");
			objects.neotxt = bar.neotxt;
			objects.titantxt = bar.titantxt;
			objects.tokentxt = bar.tokentxt;
			return bar;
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
	}
}
