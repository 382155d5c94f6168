/*
 * Drives the home screen of the loaded main scene through the host's text commands and checks the
 * stored player values and the texts, active flags and Animator states they produce. Each test
 * seeds PlayerPrefs first, because the home screen reads them when main loads. It then sends
 * messages as "send path Message arg", advances time with "tick seconds" or presses keys, and
 * asserts on objects found by scene path. Every test ends by asserting that the engine recorded no
 * errors.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class HomeScreenTest : GameTest
	{
		/// <summary>
		/// The trailing space lets a carousel message be appended directly, e.g. Fsystem +
		/// "BCCLeft" gives "send home/characters/fsystem BCCLeft".
		/// </summary>
		const string Fsystem = "send home/characters/fsystem ";

		/// <summary>
		/// The tutorial stage must be stored before LoadMain so the home screen reads it on load.
		/// Tests use 1 to start the tutorial and 3, the value the tutorial leaves when it ends in
		/// the last test.
		/// </summary>
		void Load(int tutype)
		{
			PlayerPrefs.SetInt("tutype", tutype);
			host.LoadMain();
		}

		/// <summary>
		/// Runs the lines in order and ignores Execute's bool result; the exit test calls
		/// host.Execute itself where that result matters.
		/// </summary>
		void Run(params string[] lines) { foreach (string line in lines) host.Execute(line); }

		static string Text(string path) { return At<Text>(path).text; }
		/// <summary>
		/// Uses activeInHierarchy, so a child reads as inactive while any parent is hidden; the
		/// token badge checks use activeSelf instead.
		/// </summary>
		static bool Active(string path) { return At(path).gameObject.activeInHierarchy; }
		static string State(string path) { return At<Animator>(path).state; }

		[Fact]
		public void UpperBarAddsGiftsAndShowsCountsChangedElsewhere()
		{
			PlayerPrefs.SetInt("isocnt", 100);
			Load(3);
			Assert.Equal("100", Text("home/bupper/objects/neogen/text"));

			// AddedGift takes "kind,amount": kind 2 puts 3 into spintoken and kind 0 adds to the
			// coins, 100 + 50 = 150, the same kind order the daily goals test maps with its kinds
			// array.
			Run("send home/bupper AddedGift 2,3", "send home/bupper AddedGift 0,50");
			Assert.Equal(3, PlayerPrefs.GetInt("spintoken"));
			Assert.Equal("3", Text("home/bupper/objects/token/text"));
			Assert.Equal("150", Text("home/bupper/objects/neogen/text"));
			// gemcnt is changed behind the UI's back; BuyedGift on the bar's objects only makes
			// the counters re-read PlayerPrefs, so titan then shows 25.
			PlayerPrefs.SetInt("gemcnt", 25);
			Run("send home/bupper/objects BuyedGift 1");
			Assert.Equal("25", Text("home/bupper/objects/titan/text"));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void TheCarouselBuysACharacterWithCoinsAndWarnsWhenTheyAreShort()
		{
			// 70000 covers the first character at 60,000 but, after paying, not the 125,000 one
			// two steps further.
			PlayerPrefs.SetInt("isocnt", 70000);
			Load(3);
			// The tick lets the fusion screen open; the carousel starts on character 0, which
			// shows as already selected.
			Run("send home/buttons/chars PressedCharDown", "tick 0.1");
			Assert.True(Active("home/fusion"));
			Assert.Equal("EAGLE HEAD", Text("home/fusion/narea/left"));
			Assert.Equal("SELECTED", Text("home/fusion/cost/select"));
			Assert.Equal("70000", Text("home/fusion/bupper/objects/neogen/text"));

			// One BCCLeft step moves to character 1; the 0.6 s tick lets the move finish before
			// its cost (shown with separators) and slot are read.
			Run(Fsystem + "BCCLeft", "tick 0.6");
			Assert.Equal("60,000", Text("home/fusion/cost/boryum/text"));
			Assert.True(Active("home/characters/fsystem/1"));
			Run("send home/fusion/cost AddCard");
			// Buying writes the character record, takes the cost (70000 − 60000 = 10000) and makes
			// it the current character.
			Assert.Equal("COBRA MAC;60000;1;0;0;0;0;1;", PlayerPrefs.GetString("character1"));
			Assert.Equal(10000, PlayerPrefs.GetInt("isocnt"));
			Assert.Equal(1, PlayerPrefs.GetInt("curcarId"));
			Assert.Equal("10000", Text("home/fusion/bupper/objects/neogen/text"));
			// The bought character's runner is built under the fusion system's mainroot with
			// animation, model and body.
			Transform runner = At<BCFusionSystem>("home/characters/fsystem").mainroot.Find("runner");
			Assert.NotNull(runner.GetComponent<BCCharacterAnims>());
			Assert.NotNull(runner.GetComponent<BCCharacterModel>());
			Assert.NotNull(runner.Find("body"));

			// Escape leaves fusion for the home state "bumove", whose own bar also shows the
			// reduced count.
			Run("key Escape", "tick 0.1");
			Assert.Equal("bumove", State("home"));
			Assert.False(Active("home/fusion"));
			Assert.Equal("10000", Text("home/bupper/objects/neogen/text"));

			// Character 0 is no longer current after the purchase, so it now reads "SELECT".
			Run("send home/buttons/chars PressedCharDown", "tick 0.1");
			Assert.Equal("SELECT", Text("home/fusion/cost/select"));
			// Two more steps reach character 2; with 10000 < 125000 the record is still written,
			// differing from the bought one in its last field, and the warning offers the shop.
			Run(Fsystem + "BCCLeft", "tick 0.6", Fsystem + "BCCLeft", "tick 0.6", "send home/fusion/cost AddCard");
			Assert.Equal("SHADOW NINJA;125000;1;0;0;0;0;0;", PlayerPrefs.GetString("character2"));
			Assert.True(Active("home/fusion/warning/bg/shop"));
			Assert.StartsWith("You don't have enough NEOGEN!", Text("home/fusion/warning/bg/text"));
			Run("send home/fusion/warning PressedBuy");
			Assert.Equal("shop", State("home"));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void APowerCardFusesIntoTheMultiplierAndMissingCardsWarn()
		{
			// Character 1 is stored, but the m2 warning below shows it does not count as gotten.
			PlayerPrefs.SetString("character1", "COBRA MAC;60000;1;0;0;0;1;0;");
			Load(3);
			// PressedAC on the add slot opens the card list, whose take text shows one a1 card.
			Run("send home/buttons/chars PressedCharDown", "tick 0.1", "send home/fusion/fusecard/add PressedAC", "tick 0.1");
			Assert.True(Active("home/fusion/cards"));
			Assert.Equal("1", Text("home/fusion/cards/bg/a1/have/take"));

			// Fusing a1 into character 0 raises the record's third field from 1 to 2 and the
			// multiplier to x2, plays "fuse" on slot 0, closes the list and leaves no FussionCard
			// as a direct child of fusion.
			Run("send home/fusion/cards CheckedCosted a1", "tick 0.1");
			Assert.Equal("EAGLE HEAD;0;2;0;0;0;0;1;", PlayerPrefs.GetString("character0"));
			Assert.Equal("x2", Text("home/fusion/sfactor/mull/multxt"));
			Assert.Equal("fuse", State("home/characters/fsystem/0"));
			Assert.True(At<Animator>("home/fusion/sfactor").enabled);
			Assert.False(Active("home/fusion/cards"));
			Assert.DoesNotContain(At("home/fusion").Cast<Transform>(), t => t.GetComponent<FussionCard>() != null);

			// On character 1 card m2 only warns, without a shop button, and leaves its record
			// unchanged.
			Run(Fsystem + "BCCLeft", "tick 0.6", "send home/fusion/fusecard/add PressedAC", "tick 0.1", "send home/fusion/cards CheckedCosted m2");
			Assert.StartsWith("You didn't get this character!", Text("home/fusion/warning/bg/text"));
			Assert.False(Active("home/fusion/warning/bg/shop"));
			Assert.False(Active("home/fusion/cards"));
			Assert.Equal("COBRA MAC;60000;1;0;0;0;1;0;", PlayerPrefs.GetString("character1"));

			// Card a2 is unavailable; this warning's buy button leads to the shop state.
			Run("send home/fusion/warning PressedClose", "send home/fusion/fusecard/add PressedAC", "tick 0.1", "send home/fusion/cards CheckedCosted a2");
			Assert.StartsWith("The power card is not available!", Text("home/fusion/warning/bg/text"));
			Run("send home/fusion/warning PressedBuy");
			Assert.Equal("shop", State("home"));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void TheRewardMachineSpendsATokenPaysItsGiftAndSendsToTheShopWithoutTokens()
		{
			PlayerPrefs.SetInt("spintoken", 1);
			PlayerPrefs.SetInt("tospco", 3);
			Load(3);
			Run("send home/downbar MachinePressed", "tick 0.1");
			Assert.Equal("x1", Text("home/spin/caption/grouptoken/count"));

			// The press spends the token and increments tospco (3 → 4) at once, before the 3 s
			// spin ends and its gift is paid into isocnt.
			Run("send home/spin SpinPressedDown");
			Assert.Equal(0, PlayerPrefs.GetInt("spintoken"));
			Assert.Equal(4, PlayerPrefs.GetInt("tospco"));
			Run("tick 3");
			Assert.Equal("3,000", Text("home/spin/given/gift"));
			Assert.Equal(3000, PlayerPrefs.GetInt("isocnt"));
			Assert.Equal("3000", Text("home/spin/bupper/objects/neogen/text"));

			// With no tokens left the downbar badge is hidden itself (activeSelf), not just
			// through a parent.
			Run("key Escape", "tick 0.1");
			Assert.False(Active("home/spin"));
			Assert.Equal("3000", Text("home/bupper/objects/neogen/text"));
			Assert.False(At("home/downbar/token").gameObject.activeSelf);

			// Without tokens the spin press opens the warning instead of spinning; Escape hides
			// only that warning.
			Run("send home/downbar MachinePressed", "send home/spin SpinPressedDown");
			Assert.True(Active("home/spin/warning"));
			Run("key Escape", "tick 0.1");
			Assert.False(Active("home/spin/warning"));
			Run("send home/spin SpinPressedDown", "send home/spin/warning PressedBuy");
			Assert.Equal("shop", State("home"));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void ASpinPressWithoutTokensOnlyWarns()
		{
			Load(3);
			// The 3 s tick proves no spin ran: no token spent below zero, no coins, no gift panel.
			Run("send home/downbar MachinePressed", "send home/spin SpinPressedDown", "tick 3");
			Assert.True(Active("home/spin/warning"));
			Assert.Equal(0, PlayerPrefs.GetInt("spintoken"));
			Assert.Equal(0, PlayerPrefs.GetInt("isocnt"));
			Assert.False(Active("home/spin/given"));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void DailyGoalsShowTodaysGoalsAndPayAReachedOne()
		{
			// thisday is set to today's day count since DateTime.MinValue, so the saved daily
			// state counts as the current day's.
			PlayerPrefs.SetInt("thisday", (DateTime.Now.Date - DateTime.MinValue).Days);
			PlayerPrefs.SetString("dgveri", "1000;1000;1000;");
			// dgtaken holds goal 0 at 2; taking its reward moves it to 3.
			PlayerPrefs.SetString("dgtaken", "2;0;0;");
			Load(3);
			// The haved marker is shown while a reached goal is waiting to be taken.
			Assert.True(Active("home/haved"));
			// willsave holds today's goals as ';'-separated fields; per goal the test reads 0 as
			// tag, 1 as limit, 2 as reward kind index and 3 as reward amount.
			string[] goal = PlayerPrefs.GetString("willsave").Split(';');
			Run("play home dailygoals");
			Assert.Equal(goal[0], Text("home/dgoals/missions/goal0/tag"));
			Assert.Equal(goal[1] + "/" + goal[1], Text("home/dgoals/missions/goal0/limit"));
			Assert.Equal("TAKE", Text("home/dgoals/missions/goal0/barea"));
			Assert.True(At<Button>("home/dgoals/missions/goal0/barea").enabled);

			// TakeUp 0 pays goal[3] into the key chosen by goal[2] (0 isocnt, 1 gemcnt, 2
			// spintoken) and the matching bar counter; e.g. goal[2] "1" with goal[3] "5" gives
			// gemcnt 5 and titan "5".
			Run("send home/dgoals TakeUp 0", "send home/dgoals SetMaskColor 0");
			string[] kinds = { "isocnt", "gemcnt", "spintoken" };
			Assert.Equal(int.Parse(goal[3]), PlayerPrefs.GetInt(kinds[int.Parse(goal[2])]));
			Assert.Equal(goal[3], Text("home/dgoals/bupper/objects/" + new[] { "neogen", "titan", "token" }[int.Parse(goal[2])] + "/text"));
			Assert.Equal("3;0;0;", PlayerPrefs.GetString("dgtaken"));
			Assert.Equal("COMPLETED", Text("home/dgoals/missions/goal0/barea"));
			Assert.False(Active("home/haved"));

			Run("send home/dgoals ClosePressed", "tick 0.1");
			Assert.False(Active("home/dgoals"));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void BackOpensTheExitDialogWhoseYesQuitsAndTheOfflineNoticeSharesIt()
		{
			Load(3);
			// Escape on home opens the exit window, tagged "1", with the exit button shown.
			Run("key Escape", "tick 0.1");
			Assert.Equal("1", At("home/exitgame").tag);
			Assert.Equal("Are you sure?", Text("home/exitgame/window/bg/text"));
			Assert.True(Active("home/exitgame/window/bg/exit"));
			Run("send home/exitgame/window PressedNo", "tick 0.1");
			Assert.False(Active("home/exitgame/window"));

			// The offline notice reuses the same window with its own text, hiding exit and showing
			// tsw; after closing it, Escape brings the exit version back.
			Run("send home PressEventButNoEthernet", "tick 0.1");
			Assert.Equal("Connect to the internet to join in the event!", Text("home/exitgame/window/bg/text"));
			Assert.False(Active("home/exitgame/window/bg/exit"));
			Assert.True(Active("home/exitgame/window/bg/tsw"));
			Run("send home/exitgame/window PressedClose", "key Escape", "tick 0.1");
			Assert.True(Active("home/exitgame/window/bg/exit"));
			// Execute returns true while the game keeps running and false after PressedYes, which
			// is how the quit is observed.
			Assert.True(host.Execute("tick 0.1"));
			Assert.False(host.Execute("send home/exitgame/window PressedYes"));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void TheVideoGivesTwoGemsOnceADayAndTheSocialLinkOpens()
		{
			Load(3);
			// The first tick precedes FideoPressed; the press pays 2 gems, records today's day
			// count in fideoday and hides the video button.
			Run("tick 0.1", "send home/downbar FideoPressed");
			Assert.Equal(2, PlayerPrefs.GetInt("gemcnt"));
			Assert.Equal((DateTime.Now.Date - DateTime.MinValue).Days, PlayerPrefs.GetInt("fideoday"));
			Assert.Equal("2", Text("home/bupper/objects/titan/text"));
			Assert.False(Active("home/downbar/fideo"));

			// The social button writes an "open" line with its link to the host's output writer.
			Run("send home/buttons/facebook BCGoFacebook");
			Assert.Contains("open https://social.example/", output.ToString());
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void TheTutorialLeadsThroughTheSpinAndAFusionToItsEnd()
		{
			PlayerPrefs.SetInt("gemcnt", 5);
			// Starting the tutorial (tutype 1) resets gemcnt from 5 to 0 and grants one token.
			Load(1);
			Assert.Equal(0, PlayerPrefs.GetInt("gemcnt"));
			Assert.Equal(1, PlayerPrefs.GetInt("spintoken"));
			// Under the "maintuto" controller the spin pays 3 gems and the arrow's spin warning
			// appears.
			Run("send home/downbar MachinePressed", "send home/spin SpinPressedDown", "tick 3");
			Assert.Equal("maintuto", At<Animator>("home").runtimeAnimatorController.name);
			Assert.Equal(3, PlayerPrefs.GetInt("gemcnt"));
			Assert.Equal(0, PlayerPrefs.GetInt("spintoken"));
			Assert.True(Active("home/arrower/tspin/spwar"));
			// A second press without tokens only warns; neither count changes.
			Run("send home/spin SpinPressedDown", "tick 3");
			Assert.True(Active("home/spin/warning"));
			Assert.Equal(0, PlayerPrefs.GetInt("spintoken"));
			Assert.Equal(3, PlayerPrefs.GetInt("gemcnt"));

			// Closing the arrow's warning moves the tutorial to stage 2 and closes spin;
			// PressedImg then opens the tutorial's own tfusion copy, not the real fusion screen.
			Run("send home/arrower/tspin/spwar PressedClose", "tick 0.1");
			Assert.Equal(2, PlayerPrefs.GetInt("tutype"));
			Assert.False(Active("home/spin"));
			Run("send home/arrower PressedImg", "tick 0.1");
			Assert.True(Active("home/arrower/tfusion"));
			Assert.False(Active("home/fusion"));

			Run("send home/arrower/tfusion/trah/tfh TurnHome", "tick 0.1");
			Assert.Equal("charpress", State("home/arrower"));
			// The a1 fusion gives the same record and x2 as outside the tutorial, shown under
			// tfusion with a hint.
			Run("send home/arrower PressedImg", "tick 0.1", "send home/arrower/tfusion/fusecard/add PressedAC", "tick 0.1",
				"send home/arrower/tfusion/cards CheckedCosted a1", "tick 1.5");
			Assert.Equal("EAGLE HEAD;0;2;0;0;0;0;1;", PlayerPrefs.GetString("character0"));
			Assert.Equal("x2", Text("home/arrower/tfusion/sfactor/mull/multxt"));
			Assert.Equal("You can raise the score level of your character by using the power cards.", Text("home/arrower/tfusion/hint/fwar/bg/text"));

			// Closing the hint ends the tutorial: stage 3, the MainCanvas controller, the arrower
			// destroyed, and the real fusion screen usable.
			Run("send home/arrower/tfusion/hint/fwar PressedClose", "tick 0.1");
			Assert.Equal(3, PlayerPrefs.GetInt("tutype"));
			Assert.Equal("bumove", State("home"));
			Assert.Equal("MainCanvas", At<Animator>("home").runtimeAnimatorController.name);
			Assert.Null(At("home/arrower"));
			Run("send home/buttons/chars PressedCharDown", "tick 0.1");
			Assert.True(Active("home/fusion"));
			Assert.Empty(Engine.Errors);
		}
	}
}
