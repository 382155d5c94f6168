/*
 * Drives the endless run through the test host. Tests load the main scene, send messages, keys and
 * swipes, and advance time with tick commands, then read animator states, UI texts, PlayerPrefs
 * and static fields. An abstract base supplies helpers that start a run, place tagged boxes ahead
 * of the runner and run into them. Each derived class exercises one area on top of them: starting,
 * steering, jumping, pickups, crashes and continues, pausing, and missions and events.
 */
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>The run: started from the home canvas's run button, driven by keys, swipes, taps and trigger boxes.</summary>
	public abstract class RunTest : GameTest
	{
		protected const string RunnerPath = "mainroot/hver/hor/runmanager/runner";

		/// <summary>
		/// The one-second tick leaves the run under way before a test places items or sends input.
		/// </summary>
		protected void StartRun()
		{
			host.LoadMain();
			host.Execute("send home/buttons/run UnLimitedRun");
			host.Execute("tick 1");
		}

		protected static string State(string path) { return At<Animator>(path).state; }
		protected static string Text(string path) { return At<Text>(path).text; }
		/// <summary>
		/// activeInHierarchy is false when the object or any ancestor is inactive. Home is checked
		/// with activeSelf where only its own flag matters.
		/// </summary>
		protected static bool Active(string path) { return At(path).gameObject.activeInHierarchy; }

		/// <summary>A box tagged <paramref name="tag"/> in the runner's way, that far ahead of it (32 high, its centre 12 off the ground).</summary>
		protected static Transform Item(string tag, float ahead, Transform parent = null, float x = 0)
		{
			GameObject go = new GameObject(tag) { tag = tag };
			// With a parent, the item belongs to a level piece. Without one it stays at the scene
			// root, which the pickup test uses to check that collected items are gone.
			if (parent != null) go.transform.parent = parent;
			// z is taken from mainroot's current z, so ahead is relative to how far the run has
			// got. For example, Item("iso", 40) lands 40 units in front whatever distance is
			// already run.
			go.transform.position = new Vector3(x, 12, At("mainroot").position.z + ahead);
			// The 16 by 32 by 16 box centred at y 12 spans y -4 to 28. The jump test therefore
			// expects the jumper above 28 to clear it.
			go.AddComponent<BoxCollider>().size = new Vector3(16, 32, 16);
			return go.transform;
		}

		/// <summary>A level piece whose root clears its "objects" when the runner crashes into one of them.</summary>
		protected static Transform Level()
		{
			Transform root = new GameObject("level").transform;
			root.gameObject.AddComponent<BCNGHead>();
			new GameObject("ngarea").transform.parent = root;
			Transform objects = new GameObject("objects").transform;
			objects.parent = root;
			objects.gameObject.AddComponent<BCClearDecay>();
			// The objects child is returned, not the root, so items parented to it sit in the part
			// cleared on a crash. The crash test relies on this when it sees its barrier
			// destroyed.
			return objects;
		}

		/// <summary>Runs until the runner plays that crash state, at most three seconds.</summary>
		protected void RunUntilCrash(string state = "crashed")
		{
			// 90 steps of 0.03 s cover the three seconds. The loop stops early on a match, and the
			// assert fails the test if the state never came.
			for (int i = 0; i < 90 && State(RunnerPath) != state; i++) host.Execute("tick 0.03");
			Assert.Equal(state, State(RunnerPath));
		}

		/// <summary>Runs into a barrier put in the runner's way and on to the end of the crash clip.</summary>
		protected void Crash()
		{
			// The 1.1-second tick lets the crash clip finish. The continue window is expected to
			// show only after that.
			Item("barrier", 100, Level());
			RunUntilCrash();
			host.Execute("tick 1.1");
		}
	}

	public class RunStartTest : RunTest
	{
		[Fact]
		public void RunButtonStartsAnUnlimitedRunThatCountsDistanceByTheCharacterFactorAndSpeedsUpByStage()
		{
			PlayerPrefs.SetInt("curcarId", 2);
			// Character 2 becomes current with a record whose third field, 40, is expected as x40
			// in the HUD.
			PlayerPrefs.SetString("character2", "NINJA;500;40;0;0;0;0;1;");
			BCHomeArea.letstoevent = 2;
			host.LoadMain();
			host.Execute("send home/buttons/run UnLimitedRun");
			host.Execute("tick 2");

			// The plain run button is expected to reset letstoevent from 2 to 0.
			Assert.Equal(0, BCHomeArea.letstoevent);
			Assert.False(At("home").gameObject.activeSelf);
			Assert.True(Active("gamecanvas/ingame"));
			Assert.Equal("1.200", Text("gamecanvas/ingame/score/dist"));
			Assert.Equal("x40", Text("gamecanvas/ingame/score/xfactor"));
			Assert.Equal("run", State(RunnerPath));

			// After 31 more seconds, one further second must move mainroot 510 units. Precision 1
			// compares the two values after rounding to one decimal.
			host.Execute("tick 31");
			float z = At("mainroot").position.z;
			host.Execute("tick 1");
			Assert.Equal(510, At("mainroot").position.z - z, 1);
			Assert.Empty(Engine.Errors);
		}
	}

	public class RunSteeringTest : RunTest
	{
		[Fact]
		public void KeysAndSwipesChangeLanesJumpAndDuckAndAnObstacleAheadTurnsAJumpIntoAGroundJump()
		{
			StartRun();
			Transform lanes = At("mainroot/hver/hor");

			// The lanes are expected at -LaneWidth, 0 and LaneWidth. A second A in the left lane
			// leaves x unchanged, and two right swipes cross to the right lane.
			host.Execute("key A");
			Assert.Equal(-MainScene.LaneWidth, lanes.localPosition.x);
			Assert.Equal("sidelft", State(RunnerPath));
			host.Execute("key A");
			Assert.Equal(-MainScene.LaneWidth, lanes.localPosition.x);
			host.Execute("swipe right");
			host.Execute("swipe right");
			Assert.Equal(MainScene.LaneWidth, lanes.localPosition.x);
			Assert.Equal("goside", State(RunnerPath));

			host.Execute("key W");
			Assert.Equal("jump", State(RunnerPath));
			Assert.Equal("jump", State("mainroot/hver"));
			// A down swipe during the jump switches to down. By 0.8 s later the runner is back to
			// run.
			host.Execute("swipe down");
			Assert.Equal("down", State(RunnerPath));
			host.Execute("tick 0.8");
			Assert.Equal("run", State(RunnerPath));

			// D in the right lane changes nothing and A returns to the middle lane. The gbh box at
			// x 8 spans x 0 to 16 and overlaps that lane, so the next jump is expected to become
			// gjump on both runner and hver.
			host.Execute("key D");
			Assert.Equal(MainScene.LaneWidth, lanes.localPosition.x);
			host.Execute("key A");
			Item("gbh", 300, null, 8);
			host.Execute("key W");
			host.Execute("tick 0.4");
			Assert.Equal("gjump", State(RunnerPath));
			Assert.Equal("gjump", State("mainroot/hver"));
			Assert.Empty(Engine.Errors);
		}
	}

	public class RunJumpTest : RunTest
	{
		[Fact]
		public void AJumpLiftsTheRunnerOverABarrierAndLandsWhileRunningStraightIntoOneCrashes()
		{
			StartRun();
			Item("barrier", 150, Level());
			host.Execute("key W");
			host.Execute("tick 0.3");
			// 0.3 s into the jump, hver is above 28, the top of the barrier.
			Assert.True(At("mainroot/hver").position.y > 28);
			host.Execute("tick 0.5");
			// By 0.8 s it has landed exactly back at y 0 and the runner is running again.
			Assert.Equal(0, At("mainroot/hver").position.y);
			Assert.Equal("run", State(RunnerPath));

			// A second barrier with no jump must crash the runner.
			Item("barrier", 150, Level());
			RunUntilCrash();
			Assert.Empty(Engine.Errors);
		}
	}

	public class RunPickupTest : RunTest
	{
		[Fact]
		public void PickupsCountPowerUpsRunOutAndTheShieldStopsACrash()
		{
			StartRun();
			// Items are spaced 40 units apart and none has a parent. One second of running reaches
			// them all, including the barrier after the shield.
			Item("iso", 40);
			Item("miso", 80);
			Item("iso", 120);
			Item("ogem", 160);
			Item("spto", 200);
			Item("shid", 240);
			Item("barrier", 280);
			host.Execute("tick 1");

			// The HUD total of 3 covers the two iso items and the miso. ogem adds one gem and spto
			// one spin token.
			Assert.Equal("3", Text("gamecanvas/ingame/isos/txt"));
			Assert.Equal(1, PlayerPrefs.GetInt("gemcnt"));
			Assert.Equal(1, PlayerPrefs.GetInt("spintoken"));
			// shid puts its sprite on objbar and turns on the runner's shid object. The barrier
			// behind it leaves the state at run instead of crashed.
			Assert.Equal("shid", At<Image>("gamecanvas/ingame/objbar/imge").sprite.name);
			Assert.True(Active("gamecanvas/ingame/objbar"));
			Assert.True(Active("mainroot/hver/hor/runmanager/shid"));
			Assert.Equal("run", State(RunnerPath));
			// No picked-up iso or ogem may still sit at the scene root.
			Assert.Null(Engine.Objects.FirstOrDefault(o => (o.tag == "iso" || o.tag == "ogem") && o.transform.parent == null));

			// Eleven seconds outlast the power-up: the bar and shield switch off and
			// BCControll.shidid falls back to 0. A fresh iso afterwards still counts, taking the
			// HUD to 4.
			host.Execute("tick 11");
			Assert.False(Active("gamecanvas/ingame/objbar"));
			Assert.False(Active("mainroot/hver/hor/runmanager/shid"));
			Assert.Equal(0, BCControll.shidid);
			Item("iso", 40);
			host.Execute("tick 0.2");
			Assert.Equal("4", Text("gamecanvas/ingame/isos/txt"));

			Assert.Empty(Engine.Errors);
		}
	}
}

namespace Tests
{
	public class RunCrashTest : RunTest
	{
		[Fact]
		public void ACrashOffersAContinueForGemsAndWhenTheCountdownRunsOutTheScoreScreenSavesTheRun()
		{
			PlayerPrefs.SetInt("tutype", 3);
			// Three gems cover one continue, and the gem text is expected to show 3.
			PlayerPrefs.SetInt("gemcnt", 3);
			StartRun();
			int ads = Advertisement.shown;
			Transform objects = Level();
			Item("iso", 40, objects);
			Transform barrier = Item("barrier", 100, objects);
			RunUntilCrash();
			// The continue window waits for the crash clip. It is hidden at the moment of the
			// crash and shown 1.1 s later with price x1 and countdown 5.
			Assert.False(Active("gamecanvas/continue"));
			host.Execute("tick 1.1");
			Assert.True(Active("gamecanvas/continue"));
			Assert.Equal("x1", Text("gamecanvas/continue/buttons/gem/price"));
			Assert.Equal("3", Text("gamecanvas/continue/midd/gems/txt"));
			Assert.Equal("5", Text("gamecanvas/continue/midd/time"));
			// The barrier sat in the level's objects, so the crash destroyed it. Unity's
			// overloaded == makes a destroyed Transform equal null.
			Assert.True(barrier == null);

			// BCContinue pays one gem (3 to 2), hides the window and resumes the run. Half a
			// second later mainroot has moved over 200 units.
			host.Execute("send gamecanvas BCContinue");
			Assert.Equal(2, PlayerPrefs.GetInt("gemcnt"));
			Assert.False(Active("gamecanvas/continue"));
			Assert.Equal("run", State(RunnerPath));
			float z = At("mainroot").position.z;
			host.Execute("tick 0.5");
			Assert.True(At("mainroot").position.z > z + 200);

			Transform laser = Item("laser", 100, Level());
			// A laser crash plays electric rather than crashed. The second continue costs x2.
			RunUntilCrash("electric");
			host.Execute("tick 1.1");
			Assert.Equal("x2", Text("gamecanvas/continue/buttons/gem/price"));
			Assert.True(laser == null);
			// Four more seconds bring the countdown to 1. After 1.5 s more it runs out: GameScore
			// replaces the continue window and one ad is shown.
			host.Execute("tick 4");
			Assert.Equal("1", Text("gamecanvas/continue/midd/time"));
			host.Execute("tick 1.5");
			Assert.False(Active("gamecanvas/continue"));
			Assert.True(Active("gamecanvas/final/GameScore"));
			Assert.Equal(ads + 1, Advertisement.shown);
			// The HUD distance is read before the score screen counts up, and four seconds later
			// the screen's score text must equal it.
			string distance = Text("gamecanvas/ingame/score/dist");
			host.Execute("tick 4");
			Assert.Equal("1", Text("gamecanvas/final/GameScore/Fronts/mid/iso/txt"));
			Assert.Equal(distance, Text("gamecanvas/final/GameScore/Fronts/mid/score/txt"));
			// The run's single iso and its distance are saved. For example, a distance of 300
			// gives highest 300 and dgveri "1;300;0;".
			Assert.Equal(1, PlayerPrefs.GetInt("isocnt"));
			Assert.Equal(int.Parse(distance), PlayerPrefs.GetInt("highest"));
			Assert.Equal("1;" + distance + ";0;", PlayerPrefs.GetString("dgveri"));

			// Going home hides ingame and puts mainroot back at z 0.
			host.Execute("send gamecanvas BCHomeOfGameS");
			Assert.True(Active("home"));
			Assert.False(Active("gamecanvas/ingame"));
			Assert.Equal(0, At("mainroot").position.z);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void ContinuesCostOneTwoThenFourGemsTheVideoIsFreeAndTooFewGemsLeaveTheCountdownToEndTheRun()
		{
			PlayerPrefs.SetInt("tutype", 3);
			// Four gems pay the first two continues at 1 and 2, leaving 1 gem, short of the third
			// price of 4.
			PlayerPrefs.SetInt("gemcnt", 4);
			StartRun();
			int ads = Advertisement.shown;
			Crash();
			host.Execute("send gamecanvas BCContinue");
			Crash();
			host.Execute("send gamecanvas BCContinue");
			Crash();
			Assert.Equal(1, PlayerPrefs.GetInt("gemcnt"));
			Assert.Equal("x4", Text("gamecanvas/continue/buttons/gem/price"));

			// The video continue costs no gems, shows one ad and resumes the run.
			host.Execute("send gamecanvas BCWatchVideo");
			Assert.Equal(ads + 1, Advertisement.shown);
			Assert.False(Active("gamecanvas/continue"));
			Assert.Equal("run", State(RunnerPath));

			Crash();
			// With 1 gem, BCContinue does nothing: gems stay at 1, the window stays open and the
			// runner stays crashed.
			host.Execute("send gamecanvas BCContinue");
			Assert.Equal(1, PlayerPrefs.GetInt("gemcnt"));
			Assert.True(Active("gamecanvas/continue"));
			Assert.Equal("crashed", State(RunnerPath));
			// The countdown then ends the run on GameScore, and two more seconds save the distance
			// as highest.
			host.Execute("tick 6");
			Assert.True(Active("gamecanvas/final/GameScore"));
			host.Execute("tick 2");
			Assert.Equal(int.Parse(Text("gamecanvas/ingame/score/dist")), PlayerPrefs.GetInt("highest"));
			Assert.Empty(Engine.Errors);
		}
	}

	public class RunPauseTest : RunTest
	{
		[Fact]
		public void PauseStopsTheRunAndShowsTheGoalsWithThisRunResumeRunsOnAndHomeSavesTheTotalsAndTheEvent()
		{
			// thisday is set to today's date counted in whole days from DateTime.MinValue.
			PlayerPrefs.SetInt("thisday", (System.DateTime.Now.Date - System.DateTime.MinValue).Days);
			PlayerPrefs.SetString("dgveri", "10;100;1;");
			PlayerPrefs.SetString("event3", "13.12.2026;0;0;0;0;7;");
			// With letstoevent 3, the run is expected to add its distance to the last field of
			// event3.
			BCHomeArea.letstoevent = 3;
			host.LoadMain();
			host.Execute("send home BCStartRun");
			Item("iso", 40);
			host.Execute("tick 1");
			// GamePaused shows the goals and disables the runner's Animator. A further second
			// leaves mainroot's z unchanged.
			host.Execute("send mainroot GamePaused");
			Assert.True(Active("gamecanvas/pause/goals"));
			Assert.False(At<Animator>(RunnerPath).enabled);
			float z = At("mainroot").position.z;
			host.Execute("tick 1");
			Assert.Equal(z, At("mainroot").position.z);

			// willsave splits on ';'. Field 0 is goal 0's tag, field 1 its target and field 6 goal
			// 1's target. Goal 0 shows 11, the preset 10 plus the one iso. Goal 1 shows the preset
			// 100 plus this distance, capped at its target.
			string[] goals = PlayerPrefs.GetString("willsave").Split(';');
			int distance = int.Parse(Text("gamecanvas/ingame/score/dist"));
			Assert.Equal(goals[0], Text("gamecanvas/pause/goals/g0/tag"));
			Assert.Equal("11/" + goals[1], Text("gamecanvas/pause/goals/g0/bar/green/text"));
			Assert.Equal(System.Math.Min(100 + distance, int.Parse(goals[6])) + "/" + goals[6], Text("gamecanvas/pause/goals/g1/bar/green/text"));

			// Escape resumes the run: half a second later the window is gone and mainroot has
			// moved on over 200.
			host.Execute("key Escape");
			host.Execute("tick 0.5");
			Assert.False(Active("gamecanvas/pause"));
			Assert.True(At("mainroot").position.z > z + 200);

			host.Execute("send mainroot GamePaused");
			distance = int.Parse(Text("gamecanvas/ingame/score/dist"));
			// TurnHome from pause saves the run totals. For example, distance 300 gives dgveri
			// "11;400;1;" and raises event3's last field from 7 to 307.
			host.Execute("send gamecanvas/pause TurnHome");
			Assert.Equal("11;" + (100 + distance) + ";1;", PlayerPrefs.GetString("dgveri"));
			Assert.Equal("13.12.2026;0;0;0;0;" + (7 + distance) + ";", PlayerPrefs.GetString("event3"));
			Assert.True(Active("home"));
			Assert.Empty(Engine.Errors);
		}
	}

	public class RunMissionTest : RunTest
	{
		[Fact]
		public void ADistanceMissionCompletesToTheCongratulationsAndMissionComThenNextGoesHome()
		{
			PlayerPrefs.SetInt("tutype", 3);
			// Mission RUN 20 with target 20 shows the fordis bar in the HUD.
			PlayerPrefs.SetInt("currmiss", 4);
			PlayerPrefs.SetString("curmission", "RUN 20;20;0;");
			BCHomeArea.letstoevent = 0;
			host.LoadMain();
			host.Execute("send home BCStartRun");
			Assert.True(Active("gamecanvas/ingame/fordis"));
			// 2.5 s of running fills the bar to 1, shows complete and moves currmiss from 4 to 5.
			host.Execute("tick 2.5");
			Assert.Equal(1, At<Image>("gamecanvas/ingame/fordis/green").fillAmount);
			Assert.True(Active("gamecanvas/complete"));
			Assert.Equal(5, PlayerPrefs.GetInt("currmiss"));
			Assert.Equal("Mission Completed", Text("gamecanvas/complete/midd/txt"));

			// Two seconds later complete gives way to MissionCom. After three more seconds its
			// score lies between 20 and 40.
			host.Execute("tick 2");
			Assert.False(Active("gamecanvas/complete"));
			Assert.True(Active("gamecanvas/final/MissionCom"));
			host.Execute("tick 3");
			Assert.Equal("CONGRULATIONS", Text("gamecanvas/final/MissionCom/Fronts/gm"));
			Assert.Equal("RUN 20", Text("gamecanvas/final/MissionCom/Fronts/mid/miss/tag"));
			Assert.InRange(int.Parse(Text("gamecanvas/final/MissionCom/Fronts/mid/score/txt")), 20, 40);

			host.Execute("send gamecanvas BCNextOfMiss");
			host.Execute("tick 0.1");
			Assert.True(Active("home"));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void AnIsoMissionCountsInTheHudAndPauseAndACrashInItEndsOnMissionFailed()
		{
			// An ISO 5 mission shows its count as n/5 in both the HUD and the pause panel.
			PlayerPrefs.SetString("curmission", "ISO 5;5;6;");
			BCHomeArea.letstoevent = 0;
			host.LoadMain();
			host.Execute("send home BCStartRun");
			Item("iso", 40);
			host.Execute("tick 0.5");
			Assert.Equal("1/5", Text("gamecanvas/ingame/mission/mistxt"));
			host.Execute("send mainroot GamePaused");
			Assert.True(Active("gamecanvas/pause/mission"));
			Assert.Equal("ISO 5", Text("gamecanvas/pause/mission/tag"));
			Assert.Equal("1/5", Text("gamecanvas/pause/mission/bar/green/text"));
			host.Execute("key Escape");

			// The crash and a six-second countdown end on MissionFailed instead of GameScore.
			Crash();
			host.Execute("tick 6");
			Assert.True(Active("gamecanvas/final/MissionFailed"));
			Assert.False(Active("gamecanvas/final/GameScore"));
			Assert.Equal("FAILED !", Text("gamecanvas/final/MissionFailed/Fronts/gm"));
			Assert.Equal("ISO 5", Text("gamecanvas/final/MissionFailed/Fronts/mid/miss/tag"));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void AnEventRunAddsItsIsosToTheEventAndADailyGoalMetShowsTheBanner()
		{
			PlayerPrefs.SetString("event2", "13.12.2026;0;0;0;0;7;");
			BCHomeArea.letstoevent = 2;
			host.LoadMain();
			// willsave is rewritten after loading, so the run uses goal 1's target lowered to 10.
			// The banner is then expected to show field 5 as its tag, with cup1 and dgtaken
			// "0;2;0;".
			string[] goals = PlayerPrefs.GetString("willsave").Split(';');
			goals[6] = "10";
			PlayerPrefs.SetString("willsave", string.Join(";", goals));
			host.Execute("send home BCStartRun");
			Item("iso", 40);
			Item("iso", 80);
			host.Execute("tick 1");
			Assert.True(Active("gamecanvas/dgcod"));
			Assert.Equal(goals[5], Text("gamecanvas/dgcod/bg/tag"));
			Assert.Equal("cup1", At<Image>("gamecanvas/dgcod/bg/cup").sprite.name);
			Assert.Equal("0;2;0;", PlayerPrefs.GetString("dgtaken"));
			host.Execute("tick 2");
			Assert.False(Active("gamecanvas/dgcod"));

			// For event2, the last field grows by the run's iso count, where the pause test's
			// event3 grew by distance.
			Crash();
			int isos = int.Parse(Text("gamecanvas/ingame/isos/txt"));
			host.Execute("tick 7");
			Assert.True(Active("gamecanvas/final/GameScore"));
			Assert.Equal("13.12.2026;0;0;0;0;" + (7 + isos) + ";", PlayerPrefs.GetString("event2"));

			// Replay starts a new run at once and keeps letstoevent at 2.
			host.Execute("send gamecanvas BCReplayOfGameS");
			host.Execute("tick 0.5");
			Assert.False(At("home").gameObject.activeSelf);
			Assert.True(Active("gamecanvas/ingame"));
			Assert.True(At("mainroot").position.z > 100);
			Assert.Equal(2, BCHomeArea.letstoevent);
			Assert.Empty(Engine.Errors);
		}
	}
}
