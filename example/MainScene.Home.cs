/*
 * Builds the home canvas and every screen it switches between, then binds the canvas animator's
 * states to the screens they open and close, and plays "open" last. BuildHome calls the builders
 * in an order the code depends on. The carousel "fsystem" is built first, because the fusion and
 * tutorial builders take it and its BCFusionSystem is filled in from both. Some parts are looked
 * up rather than made, so "gamecanvas" with its BCSetNewDayGoal, and the run manager under
 * "mainroot", must already exist. The normal and tutorial character screens come from the one
 * FusionScreen template and share the same state wiring and Fuse.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static Example.SceneKit;

namespace Example
{
	public static partial class MainScene
	{
		/// <summary>
		/// The card slot names, in order. A slot's index plus one becomes the last character of its
		/// card's controller name, and Fuse reads that back as a single digit.
		/// </summary>
		static readonly string[] CardSlots = { "a1", "a2", "a3", "m2" };

		/// <summary>
		/// The home canvas: menu, upper bar, down bar, exit dialog, the character carousel with its
		/// fusion screen, the reward machine, the daily goals panel and the tutorial overlay.
		/// </summary>
		static void BuildHome()
		{
			Transform home = Root("home");
			Add<Canvas>(home);
			Animator homeAnim = Add<Animator>(home);
			Add<AudioSource>(home);
			Add<BCMCActivity>(home);
			BCHomeArea area = Add<BCHomeArea>(home);
			// Found, not built, so "gamecanvas" must exist before the home canvas is built.
			area.manager = Find("gamecanvas");
			JoinRun(home);

			Transform buttons = Ui(home, "buttons");
			Ui<Animator>(buttons, "mmode");
			Ui<PressedMMode>(buttons, "mmode").home = home;
			// The events button's animator starts disabled.
			Ui<Animator>(buttons, "events").enabled = false;
			Ui<EventPressed>(buttons, "events");
			Animator charsAnim = Ui<Animator>(buttons, "chars");
			HomeChaButton chars = Ui<HomeChaButton>(buttons, "chars");
			chars.home = home;
			// The button's canvas is the home Canvas added above.
			chars.main = home.GetComponent<Canvas>();
			Ui<BCFaceBook>(buttons, "facebook");
			UpperBar(home);
			BuildDownBar(home);
			BuildExitGame(home);
			Ui<Text>(home, "haved/take");
			BCSetNewDayGoal goals = Find("gamecanvas").GetComponent<BCSetNewDayGoal>();
			// Looked up rather than made, so the Ui call above that creates "haved/take" has to
			// come first.
			goals.haved = (RectTransform)home.Find("haved");

			// fsystem is built first: BuildFusion reads its BCFusionSystem, and BuildTutorial
			// hands it to the tutorial screen.
			Transform fsystem = BuildCharacters(home);
			Transform fusion = BuildFusion(home, fsystem);
			Transform spin = BuildRewardMachine(home);
			Transform dgoals = BuildDailyGoals(home);
			Transform arrower = BuildTutorial(home, fsystem);
			Transform tfusion = arrower.Find("tfusion");
			// The tutorial card can be linked only once BuildTutorial has made "tfusion" under the
			// overlay.
			fsystem.GetComponent<BCFusionSystem>().tutocard = (RectTransform)tfusion.Find("fusecard/tutocard");

			// Clips that play states of other animators come before the clips of those states. The
			// home canvas's clips come last; "rehome" ends in "bumove" on the next frame, so that the
			// other areas' clips of "rehome" play too.
			OnState(charsAnim, "charas", () => chars.SendMessage("BCSendMessage"));
			// The normal and tutorial character screens have the same shape, so each gets the same
			// warning and card window states.
			foreach (Transform screen in new[] { fusion, tfusion })
			{
				Transform cards = screen.Find("cards");
				Animator anim = screen.GetComponent<Animator>();
				Transform warning = screen.Find("warning");
				OnState(warning.GetComponent<Animator>(), "cclose", () => warning.SendMessage("PressedClose"));
				OnState(anim, "cdscome", () => cards.gameObject.SetActive(true));
				OnState(anim, "cdsgo", () => cards.gameObject.SetActive(false));
				// Entering "fusing" closes the card window before Fuse sends the card events.
				OnState(anim, "fusing", () => { cards.gameObject.SetActive(false); Fuse(screen); });
				OnState(anim, "alldeact", () => cards.gameObject.SetActive(false));
			}
			Transform spinWarning = spin.Find("warning");
			Animator spinAnim = spin.GetComponent<Animator>();
			OnState(spinWarning.GetComponent<Animator>(), "cclose", () => spinWarning.SendMessage("PressedClose"));
			// Each reward machine state forwards a message to BCRewardMachine; "openwar" and
			// "closewar" show and hide its warning.
			OnState(spinAnim, "nodone", () => spin.SendMessage("SpinPressedUp"));
			OnState(spinAnim, "done", () => spin.SendMessage("SpinPressedNoRolly"));
			OnState(spinAnim, "openwar", () => spinWarning.gameObject.SetActive(true));
			OnState(spinAnim, "closewar", () => spinWarning.gameObject.SetActive(false));
			OnState(spinAnim, "given", () => spin.SendMessage("GoneGift"));
			OnState(spinAnim, "close", () => spin.SendMessage("ClosePressed"));
			Animator arrowerAnim = arrower.GetComponent<Animator>();
			// Closing the spin tip hides it, resets it and sends the canvas back through "rehome".
			OnState(arrowerAnim, "spinclose", () =>
			{
				arrower.Find("tspin").gameObject.SetActive(false);
				arrower.SendMessage("SetSpinDef");
				homeAnim.Play("rehome");
			});
			OnState(arrowerAnim, "fusiwar", () => tfusion.Find("hint").gameObject.SetActive(true));
			// Leaving the tutorial screen hides it, returns the canvas home and sends
			// BCSetNormalized to home.
			OnState(arrowerAnim, "fusihome", () =>
			{
				tfusion.gameObject.SetActive(false);
				homeAnim.Play("rehome");
				home.SendMessage("BCSetNormalized");
			});
			// Two carousel clips with no state name: the first fires BCGol at 0 and BCCamel at
			// 0.5, and the second fires BCGor and BCCamer at the same times.
			Clip(fsystem, null, null, 0f, "BCGol", 0.5f, "BCCamel").Watch("", "Gol", null, 0.5f);
			Clip(fsystem, null, null, 0f, "BCGor", 0.5f, "BCCamer").Watch("", "Gor", null, 0.5f);

			// characters is the carousel's parent from BuildCharacters; window is the exit dialog
			// from BuildExitGame.
			Transform characters = fsystem.parent, window = home.Find("exitgame/window");
			// Checked each time a state plays, not once here: it is true only while the canvas
			// uses a controller named "maintuto", and false when there is none.
			Func<bool> tutorial = () => homeAnim.runtimeAnimatorController != null && homeAnim.runtimeAnimatorController.name == "maintuto";
			// The opening state resets defaults and starts "bumove", and only then asks
			// CheckTutorial.
			OnState(homeAnim, "open", () => { home.SendMessage("SetAllDefaults"); homeAnim.Play("bumove"); home.SendMessage("CheckTutorial"); });
			OnState(homeAnim, "cselect", () =>
			{
				characters.gameObject.SetActive(true);
				// The tutorial controller gets the tutorial screen and any other controller gets
				// the normal one; "recsel" below always opens the normal one.
				Show(tutorial() ? tfusion : fusion);
			});
			OnState(homeAnim, "charsel", () => arrowerAnim.Play("charpress"));
			OnState(homeAnim, "recsel", () => { characters.gameObject.SetActive(true); Show(fusion); });
			OnState(homeAnim, "spin", () => Show(spin));
			// After a spin, the spin tip appears only in the tutorial.
			OnState(homeAnim, "spinned", () => { if (tutorial()) arrower.Find("tspin").gameObject.SetActive(true); });
			OnState(homeAnim, "dailygoals", () => Show(dgoals));
			// The exit dialog opens here and closes on the next "bumove".
			OnState(homeAnim, "mswaropen", () => window.gameObject.SetActive(true));
			OnState(homeAnim, "rehome", () =>
			{
				// Unity's bool test skips any screen that is null or destroyed.
				foreach (Transform screen in new[] { characters, fusion, tfusion, spin, dgoals }) if (screen) screen.gameObject.SetActive(false);
				home.SendMessage("SetAllDefaults");
				// The posted check skips "bumove" if another state was played on the canvas before
				// the next frame.
				Engine.Post(() => { if (homeAnim.state == "rehome") homeAnim.Play("bumove"); });
			});
			OnState(homeAnim, "bumove", () =>
			{
				window.gameObject.SetActive(false);
				Transform shop = home.Find("shop");
				// "shop" is hidden only if the home canvas has one; this builder makes none.
				if (shop) shop.gameObject.SetActive(false);
			});
			// The canvas starts in "open", and its action bound above runs when a frame's clips
			// are played.
			homeAnim.Play("open");
		}

		/// <summary>A screen moving in: it is shown and its upper bar shows the stored counts.</summary>
		static void Show(Transform screen)
		{
			screen.gameObject.SetActive(true);
			// Every screen passed here was given "bupper" by UpperBar; a screen without one would
			// make Find return null and this call throw.
			screen.Find("bupper").SendMessage("BCSetValues");
		}

		/// <summary>A screen's upper bar "bupper" with its coin, gem and token counts under "objects".</summary>
		public static BCUpperBar UpperBar(Transform screen)
		{
			Transform bupper = Ui(screen, "bupper");
			BCUpperBar bar = Add<BCUpperBar>(bupper);
			bar.neotxt = Ui<Text>(bupper, "objects/neogen/text");
			bar.titantxt = Ui<Text>(bupper, "objects/titan/text");
			bar.tokentxt = Ui<Text>(bupper, "objects/token/text");
			// The same three labels are given to a second BCUpperBar on "objects", so either bar
			// writes into the same Text components.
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
			// This is the home upper bar, which UpperBar(home) creates before BuildDownBar is
			// called.
			bar.upbar = (RectTransform)Ui(home, "bupper");
		}

		static void BuildExitGame(Transform home)
		{
			// The exit dialog starts hidden; "mswaropen" shows it and "bumove" hides it.
			Transform window = Inactive(Ui(home, "exitgame/window"));
			Add<BCMainWarnings>(window);
			foreach (string path in new[] { "bg/text", "bg/nexit/text", "bg/exit/text" }) Ui<Text>(window, path);
			Inactive(Ui(window, "bg/tsw"));
			Inactive(Ui(window, "bg/imge"));
		}

		/// <summary>A character model with its own renderer "model" and its weapon "weapon".</summary>
		public static BCCharacterModel CharacterModel(Transform model)
		{
			BCCharacterModel cm = Add<BCCharacterModel>(model);
			// Only the body mesh is listed as the character's renderer; the weapon is kept in its
			// own list.
			cm.crenderers = new Renderer[] { Ui<MeshRenderer>(model, "model") };
			Ui<MeshRenderer>(model, "weapon");
			cm.weapons = new[] { model.Find("weapon") };
			return cm;
		}

		/// <summary>The character carousel "characters/fsystem": seven models, lights, weapons.</summary>
		static Transform BuildCharacters(Transform home)
		{
			Transform characters = Inactive(Ui(home, "characters"));
			Transform fsystem = Ui(characters, "fsystem");
			Add<Animator>(fsystem);
			BCFusionSystem fs = Add<BCFusionSystem>(fsystem);
			Add<BCFusionTurning>(fsystem);
			fs.woosh = Add<AudioSource>(fsystem);
			// Seven models, "0" to "6", with weapons of the same numbers; only model 0 and weapon
			// 0 stay active.
			for (int i = 0; i < 7; i++)
			{
				Transform model = Ui(fsystem, i + "");
				Add<Animator>(model);
				CharacterModel(model);
				Ui(model, "shadow");
				if (i > 0) Inactive(model);
				Ui<Animator>(characters, "weapons/" + i);
				if (i > 0) Inactive(characters.Find("weapons/" + i));
			}
			Ui(fsystem, "left");
			Ui(fsystem, "right");
			foreach (string wall in new[] { "lightwall", "chowall" })
			{
				Ui<ParticleSystem>(fsystem, wall);
				Ui<AudioSource>(fsystem, wall);
			}
			fs.lights = new[] { Ui<Light>(fsystem, "light0"), Ui<Light>(fsystem, "light1") };
			fs.weapngs = characters.Find("weapons");
			// Found, not made, so the runner path under mainroot must already exist.
			fs.mainroot = Find("mainroot/hver/hor/runmanager");
			return fsystem;
		}

		/// <summary>
		/// A character screen: upper bar, score multiplier "sfactor", power cards "fusecard", the
		/// price/select button "cost", the card window "cards" and its warning.
		/// </summary>
		static Transform FusionScreen(Transform parent, string name)
		{
			Transform screen = Inactive(Ui(parent, name));
			Add<Animator>(screen);
			UpperBar(screen);
			foreach (string path in new[] { "bupper/objects/back/text", "sfactor/text/text", "sfactor/mull/multxt", "fusecard/text/text", "cost/select", "cost/boryum/text" })
				Ui<Text>(screen, path);
			Ui<Text>(screen, "sfactor/text");
			Ui<Text>(screen, "fusecard/text");
			Ui<Animator>(screen, "sfactor").enabled = false;
			Ui<Image>(screen, "fusecard/fusecds");
			Ui<BCFuseAdds>(screen, "fusecard/add");
			Ui<Image>(screen, "cost");
			Ui<BCCostCharacter>(screen, "cost");
			Inactive(Ui(screen, "cost/boryum"));
			Ui(screen, "cost/click");

			Transform warning = Inactive(Ui(screen, "warning"));
			Add<Animator>(warning);
			Add<FusionWarnings>(warning);
			Ui<Text>(warning, "bg/text");
			Ui<Text>(warning, "bg/shop/text");

			Transform cards = Inactive(Ui(screen, "cards"));
			BCCardWindow window = Add<BCCardWindow>(cards);
			// One slot per CardSlots entry, four in all, in the same order as the names.
			window.choses = new RectTransform[CardSlots.Length];
			for (int i = 0; i < CardSlots.Length; i++)
			{
				Transform slot = Ui(cards, "bg/" + CardSlots[i]);
				Ui<Text>(slot, "have/take");
				Transform card = Ui(slot, "card");
				Ui<Image>(card, "img");
				Ui<Button>(card, "img");
				// The card's own clip: its fusing event carries the card's type (a1 1, a2 2, a3 3, m2 4).
				Add<Animator>(card).runtimeAnimatorController = new RuntimeAnimatorController { name = "fusecard" + (i + 1) };
				// The cast needs Ui to have made the screen as a RectTransform.
				Add<FussionCard>(card).head = (RectTransform)screen;
				Add<BCCardCopy>(slot).card = (RectTransform)card;
				window.choses[i] = (RectTransform)card;
			}
			return screen;
		}

		/// <summary>
		/// The events of a fusing card's clip, for the card copy that was pressed onto the screen:
		/// Fusinoud(its type), CardWillGoing, Destrown; then the screen's own event FusionOk.
		/// </summary>
		static void Fuse(Transform screen)
		{
			// Only the screen's direct children are searched, so cards under cards/bg are not
			// reached. For a copy whose controller is "fusecard3", the last character, 3, is sent
			// with Fusinoud.
			foreach (Transform child in screen)
			{
				FussionCard card = child.GetComponent<FussionCard>();
				if (card == null) continue;
				string clip = child.GetComponent<Animator>().runtimeAnimatorController.name;
				card.SendMessage("Fusinoud", int.Parse(clip.Substring(clip.Length - 1)));
				card.SendMessage("CardWillGoing");
				card.SendMessage("Destrown");
			}
			// FusionOk goes to the screen after the loop, even if no card was found.
			screen.SendMessage("FusionOk");
		}

		static Transform BuildFusion(Transform home, Transform fsystem)
		{
			Transform fusion = FusionScreen(home, "fusion");
			Add<BCFusionElements>(fusion).fsystem = fsystem;
			BCFusionSystem fs = fsystem.GetComponent<BCFusionSystem>();
			fs.arrows = new[] { (RectTransform)Ui(fusion, "arrows/left"), (RectTransform)Ui(fusion, "arrows/right") };
			// The carousel's element texts are the price under cost/boryum and the multiplier
			// under sfactor, both made by FusionScreen.
			fs.elements = new[] { fusion.Find("cost/boryum/text").GetComponent<Text>(), fusion.Find("sfactor/mull/multxt").GetComponent<Text>() };
			fs.owncard = (RectTransform)Ui(fusion, "fusecard/owncard");
			Ui<Text>(fs.owncard, "take");
			fs.price = (RectTransform)fusion.Find("cost");
			fs.fbupper = fusion.Find("bupper");
			// "narea" with its left and right labels exists only on the normal screen, not on the
			// tutorial one.
			fs.narea = Ui(fusion, "narea");
			Add<Animator>(fs.narea);
			Ui<Text>(fs.narea, "left");
			Ui<Text>(fs.narea, "right");
			return fusion;
		}

		static Transform BuildRewardMachine(Transform home)
		{
			Transform spin = Inactive(Ui(home, "spin"));
			Add<Animator>(spin);
			BCRewardMachine machine = Add<BCRewardMachine>(spin);
			// UpperBar returns the bar component, whose transform is "bupper".
			machine.bupper = (RectTransform)UpperBar(spin).transform;
			machine.mfx = Ui<AudioSource>(spin, "mfx");
			machine.tokenArea = Ui<Text>(spin, "caption/grouptoken/count");
			foreach (string path in new[] { "caption/cap", "caption/grouptoken/text", "reward/text", "done/imge/spin", "warning/bg/text", "warning/bg/shop/text" })
				Ui<Text>(spin, path);
			// Three reels, each stored in order with its question mark, its result image and its
			// two rolls.
			machine.spinner = new RectTransform[3];
			for (int i = 0; i < 3; i++)
			{
				Transform reel = Ui(spin, "spinner/" + i);
				Add<Animator>(reel);
				Add<AudioSource>(reel);
				Ui(reel, "ques");
				Ui<Image>(reel, "come");
				Ui(reel, "rol0");
				Ui(reel, "rol1");
				machine.spinner[i] = (RectTransform)reel;
			}
			machine.given = (RectTransform)Inactive(Ui(spin, "given"));
			Add<Image>(machine.given);
			Ui<Text>(machine.given, "gift");
			machine.copy = (RectTransform)Ui(spin, "copy");
			Add<Image>(machine.copy);
			Ui<Text>(machine.copy, "text");
			machine.gimge = new[] { new Sprite { name = "neogen" }, new Sprite { name = "titan" } };
			// Looked up, not made: "warning" comes from the warning/bg text paths given above, so
			// this must come after them.
			Transform warning = Inactive(spin.Find("warning"));
			Add<Animator>(warning);
			Add<FusionWarnings>(warning);
			return spin;
		}

		/// <summary>The daily goals panel "dgoals": three goal rows under "missions".</summary>
		static Transform BuildDailyGoals(Transform home)
		{
			Transform panel = Inactive(Ui(home, "dgoals"));
			Add<DailyGoalHead>(panel);
			UpperBar(panel);
			Ui<Text>(panel, "caption/goals");
			Transform missions = Ui(panel, "missions");
			BCDailyMissions m = Add<BCDailyMissions>(missions);
			m.bupper = (RectTransform)panel.Find("bupper");
			m.manager = Find("gamecanvas");
			m.timeArea = Ui<Text>(missions, "time");
			m.gimge = new[] { new Sprite { name = "neogen" }, new Sprite { name = "titan" }, new Sprite { name = "token" } };
			m.tagArea = new Text[3];
			m.giftArea = new RectTransform[3];
			m.limitArea = new Text[3];
			m.willFill = new Image[3];
			m.check = new Image[3];
			// Three goal rows; array slot i of each array is filled from row "goal" i.
			for (int i = 0; i < 3; i++)
			{
				Transform row = Ui(missions, "goal" + i);
				Add<Image>(row);
				m.tagArea[i] = Ui<Text>(row, "tag");
				Ui<Text>(row, "gift");
				m.giftArea[i] = (RectTransform)Ui(row, "gifts");
				Ui<Text>(row, "gifts/count");
				Ui<Image>(row, "gifts/type");
				Ui<Image>(row, "gifts/copy");
				m.limitArea[i] = Ui<Text>(row, "limit");
				m.willFill[i] = Ui<Image>(row, "fill");
				Ui<Text>(row, "barea");
				Ui<Button>(row, "barea").enabled = false;
				// Each row's "barea" button and animator start disabled.
				Ui<Animator>(row, "barea").enabled = false;
				m.check[i] = Ui<Image>(row, "check");
			}
			return panel;
		}

		/// <summary>
		/// The tutorial overlay "arrower": the character button's image, the spin tip "tspin/spwar"
		/// and the tutorial character screen "tfusion" with its fusion tip "hint/fwar".
		/// </summary>
		static Transform BuildTutorial(Transform home, Transform fsystem)
		{
			Transform arrower = Ui(home, "arrower");
			Add<Animator>(arrower);
			Add<CvsTutorial>(arrower);
			BCArrowerHead head = Add<BCArrowerHead>(arrower);
			head.home = home;
			BCTutoImage image = Ui<BCTutoImage>(arrower, "charimg");
			// The overlay's image points at the character button made earlier in BuildHome.
			image.button = home.Find("buttons/chars");
			head.cimg = image.transform;

			Transform tspin = Inactive(Ui(arrower, "tspin"));
			Ui<SetWindow>(tspin, "spwar");
			Ui<Text>(tspin, "spwar/bg/text");
			Ui<Text>(tspin, "spwar/bg/cap");
			// The spin tip's back button reports to the overlay, as do the two tutorial back
			// buttons below.
			Ui<BCTutoBacks>(tspin, "tsw").home = arrower;

			// The tutorial character screen uses the same template as "fusion" but sits under the
			// overlay, with BCFusionTutorial in place of BCFusionElements.
			Transform tfusion = FusionScreen(arrower, "tfusion");
			Add<BCFusionTutorial>(tfusion).fsystem = fsystem;
			Ui<Text>(tfusion, "fusecard/tutocard/take");
			Ui<BCTutoBacks>(tfusion, "trah/tfh").home = arrower;
			Ui<Text>(tfusion, "trah/tfh/text");
			// The fusion tip starts hidden; the overlay's "fusiwar" state shows it.
			Transform hint = Inactive(Ui(tfusion, "hint"));
			Ui<TutorialWarHints>(hint, "fwar");
			Ui<Text>(hint, "fwar/bg/text");
			Ui<Text>(hint, "fwar/bg/cap");
			Ui<BCTutoBacks>(hint, "tfw").home = arrower;
			return arrower;
		}
	}
}
