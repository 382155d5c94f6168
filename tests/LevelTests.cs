/*
 * Runs the level from the start of a run or from the mission map and follows the runner through
 * its sections by ticking time and checking scene objects, Animator states and positions.
 * LevelTest, built on RunTest, keeps the mainroot and run manager transforms found after a start,
 * ticks until a condition holds with RunUntil, and reads the runner's state and the isos counter.
 * The tutype stored before a start decides among other things whether the gravity tutorial stops
 * the run. Each test class covers one part: building sections, clearing after a continue, pickups,
 * zero gravity, elevators and the gravity tutorial.
 */
using System;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The level sections ahead of the runner, run into from the run's start.</summary>
	public abstract class LevelTest : RunTest
	{
		protected const string RunManagerPath = "mainroot/hver/hor/runmanager";
		/// <summary>
		/// Set by StartLevelRun or StartMission and null until one of them runs.
		/// </summary>
		protected Transform root, runmanager;

		protected void StartLevelRun(int tutype)
		{
			// Stored before StartRun so the run reads it, and root and runmanager are looked up
			// afterwards so they refer to that run's objects.
			PlayerPrefs.SetInt("tutype", tutype);
			StartRun();
			root = At("mainroot");
			runmanager = At(RunManagerPath);
		}

		/// <summary>Runs frames until the condition holds, at most that many seconds.</summary>
		protected void RunUntil(Func<bool> done, float seconds)
		{
			// The condition is checked before each 0.1 s tick, so one already true costs no ticks;
			// the final assert evaluates done once more, and callers rely on assignments made
			// inside it, such as cabin = root.parent.
			for (float t = 0; t < seconds && !done(); t += 0.1f) host.Execute("tick 0.1");
			Assert.True(done());
		}

		/// <summary>Starts that mission from the mission map (the player's progress there set to it).</summary>
		protected void StartMission(int index)
		{
			// Stage 7 is the value the gravity tutorial stores when it finishes.
			PlayerPrefs.SetInt("tutype", 7);
			PlayerPrefs.SetInt("currmiss", index);
			host.LoadMain();
			// Opens the map as MissionTest does, picks the marker, presses Play and ticks 1 s so
			// the run is under way before the lookups.
			foreach (string line in new[] { "send home/buttons/mmode PressedDown", "send home/buttons/mmode PressedUp", "tick 0.1",
				"send home/mmap/missions/" + index + "/imge PressedUp", "send home/mmap/head PressedPlay", "tick 1" })
				host.Execute(line);
			root = At("mainroot");
			runmanager = At(RunManagerPath);
		}

		/// <summary>
		/// Reads 0 while the counter text is not a number.
		/// </summary>
		protected int Isos { get { int n; return int.TryParse(Text("gamecanvas/ingame/isos/txt"), out n) ? n : 0; } }

		protected string RunnerState { get { return runmanager.Find("runner").GetComponent<Animator>().state; } }
	}

	public class LevelSectionsTest : LevelTest
	{
		[Fact]
		public void SectionsAreBuiltFromTheirLayoutsAndShownAsTheRunnerNears()
		{
			StartLevelRun(0);
			Transform lab = At("lab"), midpoint = At("mainroot/hver/hor/midpoint");
			// The lab holds two ground groups, 40 cloned pieces in all.
			Transform[] grounds = lab.Cast<Transform>().Where(t => t.name.StartsWith("grnds")).ToArray();
			Assert.Equal(2, grounds.Length);
			Transform[] pieces = grounds.SelectMany(g => g.Cast<Transform>()).ToArray();
			Assert.Equal(40, pieces.Length);
			Assert.All(pieces, p => Assert.EndsWith("(Clone)", p.name));
			// Pieces other than hills must be shown within 2900 of the midpoint and hidden beyond
			// 3072; between the two either state passes.
			foreach (Transform p in pieces.Where(p => p.tag != "hill"))
			{
				float d = Vector3.Distance(p.position, midpoint.position);
				if (d < 2900) Assert.True(p.gameObject.activeSelf, p.name + " near");
				if (d > 3072) Assert.False(p.gameObject.activeSelf, p.name + " far");
			}
			Transform laser = pieces.First(p => p.name == "laser(Clone)" && p.gameObject.activeSelf);
			Assert.True(laser.GetComponent<Animator>().enabled);
			// Sorted, so the order the objects were created in does not matter.
			Assert.Equal(new[] { "enemy(Clone)", "idhill(Clone)", "isos(Clone)", "liquid(Clone)" }, At("lab/scobjs").Cast<Transform>().Select(t => t.name).OrderBy(n => n));
			Assert.Equal(5, At("lab/sa").childCount);
			Assert.NotNull(At("hangar/fead/group0"));
			Assert.NotNull(At("hangar/fead/helev"));
			Assert.True(At("hangar/fead/sides").childCount > 3);
			Assert.False(At("nogravity/objects").gameObject.activeSelf);
			Assert.False(At("indoor").gameObject.activeSelf);

			// Within 5 s the enemy ahead reaches its "arsmy" state.
			RunUntil(() => At("lab/scobjs/enemy(Clone)").GetComponent<Animator>().state == "arsmy", 5);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void AHangarLayoutsNodesThatDoNotParseAreSkippedAndTheOthersPlaced()
		{
			StartLevelRun(0);
			// The object stays inactive while the component is added and given its refpoint, so
			// its start-up runs only once activated, with refpoint already set.
			GameObject piece = new GameObject("objsnote");
			piece.SetActive(false);
			new GameObject("rock").transform.parent = piece.transform;
			piece.AddComponent<HFeadObjs>().refpoint = At("mainroot/hver/hor/midpoint");
			piece.SetActive(true);
			host.Execute("tick 0.1");
			// After one tick exactly two children remain, at local x 1 and 3.
			Assert.Equal(new[] { 1f, 3f }, piece.transform.Cast<Transform>().Select(t => t.localPosition.x).OrderBy(x => x));
			Assert.Empty(Engine.Errors);
		}
	}

	public class LevelClearTest : LevelTest
	{
		[Fact]
		public void AfterAContinueTheObstacleHitAndThoseAheadAreClearedThroughTheSectionsRoot()
		{
			// The 3 gems are used up by the two continues, as the end of the test checks.
			PlayerPrefs.SetInt("gemcnt", 3);
			StartLevelRun(3);
			host.Execute("key A");
			Transform enemy = At("lab/scobjs/enemy(Clone)");
			RunUntil(() => RunnerState == "crashed", 10);
			Assert.True(enemy.gameObject.activeSelf);
			host.Execute("tick 1.1");
			// 1.1 s after the crash the enemy that was hit is destroyed, so its reference compares
			// equal to null.
			Assert.True(enemy == null);
			host.Execute("send gamecanvas BCContinue");

			// Single requires exactly one laser before z 5000, the one the runner meets next.
			Transform laser = At("lab").Cast<Transform>().SelectMany(g => g.Cast<Transform>()).Single(p => p.name == "laser(Clone)" && p.position.z < 5000);
			RunUntil(() => RunnerState == "electric", 3);
			Assert.True(laser.gameObject.activeSelf);
			host.Execute("tick 1.1");
			Assert.True(laser == null);
			host.Execute("send gamecanvas BCContinue");
			float z = root.position.z;
			host.Execute("tick 1");
			Assert.Equal("run", RunnerState);
			// After a continue the runner runs again, covering more than 400 in 1 s.
			Assert.True(root.position.z > z + 400);
			Assert.Equal(0, PlayerPrefs.GetInt("gemcnt"));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void InTheZeroGravityAndIndoorSectionsTheirHeadsClearThePiecesAroundTheBoxHit()
		{
			PlayerPrefs.SetInt("gemcnt", 3);
			// Stage 7 lets the run reach the zero gravity section without the tutorial stop.
			StartLevelRun(7);
			Transform body = At(RunnerPath + "/body"), objects = At("nogravity/objects");
			RunUntil(() => RunnerState == "standed", 55);
			// A box goes 6 s after the camera nears it, before the runner gets there: the one it neared last is put in its way.
			Transform[] shown = objects.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToArray();
			Assert.True(shown.Length > 1);
			// The box is put 40 ahead and 14 above the body so the runner flies into it.
			shown.Where(t => t.name == "box(Clone)").OrderBy(t => t.position.z).Last().position = body.position + new Vector3(0, 14, 40);
			RunUntil(() => RunnerState == "flycrash", 1);
			host.Execute("tick 1.1");
			// Every piece that was shown is destroyed, not only the box hit.
			Assert.All(shown, t => Assert.True(t == null));
			host.Execute("send gamecanvas BCContinue");
			float z = root.position.z;
			host.Execute("tick 0.5");
			Assert.Equal("flying", RunnerState);
			Assert.True(root.position.z > z + 200);

			// Likewise a crate, which slides 256 towards the runner and then removes its box: one with most of its slide ahead.
			objects = At("indoor/objects");
			Transform box = null;
			RunUntil(() => root.position.y < MainScene.LowerY + 1 && (box = objects.Cast<Transform>().FirstOrDefault(t => t.name == "box(Clone)" && t.gameObject.activeSelf && t.Find("crate").localPosition.x > -200)) != null, 30);
			// The offset moves the box so its crate, not the box's origin, lands 40 ahead of the
			// body.
			box.position += body.position + new Vector3(0, 0, 40) - box.Find("crate").position;
			RunUntil(() => RunnerState == "crashed", 1);
			host.Execute("tick 1.1");
			Assert.True(box == null);
			host.Execute("send gamecanvas BCContinue");
			host.Execute("tick 0.5");
			Assert.Equal("run", RunnerState);
			Assert.Equal(0, PlayerPrefs.GetInt("gemcnt"));
			Assert.Empty(Engine.Errors);
		}
	}

	public class LevelPickupTest : LevelTest
	{
		[Fact]
		public void InTheHoldersLaneARunCollectsTheirIsosAndInACollectMissionMeetsAMissionItemAndAPowerUp()
		{
			bool item = false, powerUp = false;
			// Up to three fresh mission starts, since one run need not meet both an item and a
			// power-up; the flags accumulate across runs.
			for (int run = 0; run < 3 && !(item && powerUp); run++)
			{
				StartMission(1);
				host.Execute("key D");
				RunUntil(() => Isos > 0, 19);
				for (float t = 0; t < 60 && !(item && powerUp); t += 0.5f)
				{
					host.Execute("tick 0.5");
					item |= Text("gamecanvas/ingame/mission/mistxt") == "1/5";
					powerUp |= Active("gamecanvas/ingame/objbar");
				}
			}
			Assert.True(item && powerUp);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void AfterALongPauseTheNextHolderInTheLabTakesTheMissionItemAndKeepsIt()
		{
			StartMission(1);
			host.Execute("send mainroot GamePaused");
			// 35 s pass while paused; Escape resumes the run.
			host.Execute("tick 35");
			host.Execute("key Escape");
			// Holders of isos that are hidden at this moment; the first one to be shown is the
			// next ahead.
			Transform[] hidden = At("lab").Cast<Transform>().Where(g => g.name.StartsWith("grnds")).SelectMany(g => g.Cast<Transform>())
				.Where(t => t.name == "isos(Clone)" && !t.gameObject.activeSelf).ToArray();
			Transform next = null;
			RunUntil(() => (next = hidden.FirstOrDefault(t => t.gameObject.activeSelf)) != null, 10);
			host.Execute("tick 0.1");
			// A tick after it appears, its "mo" child is shown and tagged as the mission item.
			Transform mo = next.Find("mo");
			Assert.True(mo != null && mo.gameObject.activeSelf);
			Assert.Equal("laptop", mo.tag);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void TheFirstRunOfAMissionFromTheMapShowsItsItemsAndAPlainRunAfterItNone()
		{
			StartMission(1);
			// Waits until a mission item is shown, then leaves through the pause menu and starts a
			// plain run.
			RunUntil(() => Engine.Objects.Any(o => o.tag == "laptop" && o.activeInHierarchy), 70);

			host.Execute("send mainroot GamePaused");
			host.Execute("send gamecanvas/pause TurnHome");
			host.Execute("send home/buttons/run UnLimitedRun");
			host.Execute("tick 1");
			// The plain run clears curmission, and no mission item exists any more.
			Assert.Equal("", PlayerPrefs.GetString("curmission"));
			Assert.Equal("run", State(RunnerPath));
			Assert.DoesNotContain(Engine.Objects, o => o.tag == "laptop");
			Assert.Empty(Engine.Errors);
		}
	}

	public class LevelZeroGravityTest : LevelTest
	{
		[Fact]
		public void TheDoorLetsTheRunnerFlyKeysMoveItInItsBoxWithTheCameraAndTheExitReturnsItToRunning()
		{
			StartLevelRun(7);
			Transform camgravity = At("mainroot/hver/camgravity");
			RunUntil(() => RunnerState == "standed", 55);
			// On reaching "standed" the run manager gets the zero gravity moves and the camera its
			// follower, with the root within 600 past ZeroGravityZ.
			Assert.NotNull(runmanager.GetComponent<BCNoGravityMoves>());
			Assert.NotNull(camgravity.GetComponent<BCFollowRunner>());
			Assert.InRange(root.position.z, MainScene.ZeroGravityZ, MainScene.ZeroGravityZ + 600);
			float z = root.position.z;
			host.Execute("tick 1.5");
			Assert.True(root.position.z > z + 500);
			Assert.True(runmanager.localPosition.y > 40);

			// The camera's offset to the run manager is kept while key D moves it sideways to x 30
			// to 41.
			Vector3 cam = camgravity.localPosition - runmanager.localPosition;
			host.Execute("key D");
			host.Execute("tick 1");
			Assert.InRange(runmanager.localPosition.x, 30, 41);
			Assert.InRange((camgravity.localPosition - runmanager.localPosition - cam).magnitude, 0, 1.5f);

			// Falling out of the box drops the follower and hands the camera to actioncam; back on
			// the run the moves component goes, the camera returns to camgravity and the run
			// manager recentres.
			RunUntil(() => RunnerState == "flyfalling", 12);
			Assert.Null(camgravity.GetComponent<BCFollowRunner>());
			Assert.Equal(At(RunManagerPath + "/actioncam"), Camera.main.transform.parent);
			RunUntil(() => RunnerState == "run", 3);
			host.Execute("tick 0.5");
			Assert.Null(runmanager.GetComponent<BCNoGravityMoves>());
			Assert.Equal(camgravity, Camera.main.transform.parent);
			Assert.Equal(Vector3.zero, runmanager.localPosition);
			z = root.position.z;
			host.Execute("tick 0.5");
			Assert.True(root.position.z > z + 200);
			Assert.Empty(Engine.Errors);
		}
	}

	public class LevelElevatorTest : LevelTest
	{
		[Fact]
		public void TheDownElevatorCarriesTheRunnerToTheLowerAreaTheUpperOneBackUpAStageFasterAndTheRunEndsPastTheHeroPlatform()
		{
			StartLevelRun(7);
			Transform cabin = null;
			// The cabin is caught as the root's new parent inside the condition; the runner waits
			// in "wiff" meanwhile.
			RunUntil(() => (cabin = root.parent) != null, 70);
			Assert.Equal("wiff", RunnerState);
			Assert.Equal("hele", cabin.tag);
			Assert.Equal("helev", cabin.parent.name);
			Assert.False(At("indoor").gameObject.activeSelf);
			RunUntil(() => At<Animator>("hangar/fead/helev").state == "down", 6);
			// While the elevator goes down, hver plays "hacame" and indoor stays hidden until the
			// root leaves the cabin.
			Assert.Equal("hacame", root.Find("hver").GetComponent<Animator>().state);
			RunUntil(() => root.parent == null, 3);
			Assert.True(At("indoor").gameObject.activeSelf);
			Assert.Equal(MainScene.LowerY, root.position.y, 1);
			// At the lower area the hangar's group objects are removed.
			Assert.DoesNotContain(At("hangar/fead").Cast<Transform>(), t => t.name.StartsWith("group"));
			Assert.Equal("run", RunnerState);

			// The upper elevator brings the root back to y 0 past ShaftZ + 900, with indoor hidden
			// and hero shown.
			RunUntil(() => (cabin = root.parent) != null, 20);
			Assert.Equal("hupper", cabin.parent.name);
			RunUntil(() => root.parent == null, 6);
			Assert.False(At("indoor").gameObject.activeSelf);
			Assert.True(At("hero").gameObject.activeSelf);
			Assert.Equal(0, root.position.y, 1);
			Assert.True(root.position.z > MainScene.ShaftZ + 900);
			float z = root.position.z;
			host.Execute("tick 1");
			Assert.True(root.position.z - z > 559);
			host.Execute("tick 1.5");
			// 1.5 s later the elevator is hidden and the hero platform holds an active armed
			// clone, no shiled clone, and the object bar shows "shid".
			Assert.False(cabin.parent.gameObject.activeSelf);
			Assert.Contains(At("hero").Cast<Transform>(), t => t.name == "armed(Clone)" && t.gameObject.activeSelf);
			Assert.DoesNotContain(At("hero").Cast<Transform>(), t => t.name == "shiled(Clone)");
			Assert.Equal("shid", At<UnityEngine.UI.Image>("gamecanvas/ingame/objbar/imge").sprite.name);

			// Past the platform's end the runner falls into nothing, and the run ends on its screens.
			RunUntil(() => RunnerState == "noany", 10);
			// After "noany" the continue screen, then the final score, then a stored highest score
			// follow in turn.
			Assert.True(root.position.z > MainScene.HeroZ + 1000);
			RunUntil(() => Active("gamecanvas/continue"), 2);
			RunUntil(() => Active("gamecanvas/final/GameScore"), 8);
			RunUntil(() => PlayerPrefs.GetInt("highest") > 0, 5);
			Assert.Empty(Engine.Errors);
		}
	}

	public class LevelGravityTutorialTest : LevelTest
	{
		[Fact]
		public void TheFirstZeroGravitySectionStopsForTheTutorialWhoseStepsEndInFreeFlight()
		{
			StartLevelRun(0);
			// With stage 0 the run stops in zero gravity and shows the tutorial at "gright"; 0.6 s
			// later the runner's animator speed is 0.
			RunUntil(() => Active("gamecanvas/tutui"), 55);
			Assert.Equal("gright", State("gamecanvas/tutui"));
			host.Execute("tick 0.6");
			Assert.Equal(0, At<Animator>(RunnerPath).speed);
			float z = root.position.z;
			// Each step message is followed by the key it asks for: D brings "gup" without moving
			// sideways, W closes the tutorial and stores stage 7, the root not yet moved.
			host.Execute("send gamecanvas SendTFInfo");
			host.Execute("key D");
			Assert.Equal("gup", State("gamecanvas/tutui"));
			Assert.Equal(0, runmanager.localPosition.x, 1);
			host.Execute("send gamecanvas CheckedGraZoVer");
			host.Execute("key W");
			Assert.False(Active("gamecanvas/tutui"));
			Assert.Equal(7, PlayerPrefs.GetInt("tutype"));
			Assert.Equal(z, root.position.z, 1);

			// Free flight follows: the root advances over 150 in 0.5 s at animator speed 1, and A
			// moves left past −20.
			host.Execute("tick 0.5");
			Assert.True(root.position.z > z + 150);
			Assert.Equal(1, At<Animator>(RunnerPath).speed);
			host.Execute("key A");
			host.Execute("tick 0.5");
			Assert.True(runmanager.localPosition.x < -20);
			Assert.Empty(Engine.Errors);
		}
	}
}
