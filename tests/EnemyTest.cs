/*
 * Runs lab levels through LevelTest's helpers. Each test finds an obstacle piece ahead, runs until
 * it is near, steers with keys and swipes, and then checks the runner's state and the piece's tag.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The cops and lasers that the lab's layouts put in its left lane, met in a run.</summary>
	public class EnemyTest : LevelTest
	{
		/// <summary>The next piece of the lab's layouts of that kind ahead.</summary>
		Transform Next(string name)
		{
			// Pieces are grandchildren of lab. Only clones of that name still ahead count, and the
			// nearest comes first, so this throws when none is ahead.
			return At("lab").Cast<Transform>().SelectMany(g => g.Cast<Transform>()).Where(p => p.name == name + "(Clone)" && Ahead(p) > 0).OrderBy(Ahead).First();
		}

		/// <summary>
		/// Distance along z from the runner's midpoint: positive while the piece is ahead, negative
		/// once it is passed.
		/// </summary>
		float Ahead(Transform t) { return t.position.z - At("mainroot/hver/hor/midpoint").position.z; }

		[Fact]
		public void AsACopNearsTheSlideClearsOneTheHitDefeatsOneAndDoingNothingCrashes()
		{
			StartMission(3);
			host.Execute("key A");
			Transform cop = Next("enemy").Find("arm");
			RunUntil(() => Ahead(cop) < 200, 10);
			host.Execute("swipe down");
			host.Execute("tick 0.3");
			// A cleared cop's arm is retagged hitit.
			Assert.Equal("hitit", cop.tag);
			Assert.StartsWith("dohi", cop.parent.GetComponent<Animator>().state);
			host.Execute("key D");

			cop = Next("redcop").Find("arm");
			RunUntil(() => Ahead(cop) < 400, 30);
			host.Execute("key A");
			RunUntil(() => Ahead(cop) < 300, 1);
			host.Execute("swipe up");
			RunUntil(() => cop.tag == "hitit", 1);
			Assert.Equal("1/5", Text("gamecanvas/ingame/mission/mistxt"));
			host.Execute("key D");
			host.Execute("send mainroot GamePaused");
			Assert.Equal("1/5", Text("gamecanvas/pause/mission/bar/green/text"));
			host.Execute("key Escape");
			// Running 50 past the second cop without crashing shows that the hit defeated it.
			RunUntil(() => Ahead(cop) < -50, 1);
			Assert.NotEqual("crashed", RunnerState);

			cop = Next("redcop").Find("arm");
			RunUntil(() => Ahead(cop) < 400, 30);
			host.Execute("key A");
			RunUntil(() => RunnerState == "crashed", 2);
			// Left alone, the arm keeps its redcop tag.
			Assert.Equal("redcop", cop.tag);
			Assert.Empty(Engine.Errors);
		}

		/// <summary>Steps into the left lane just past what lies before the next laser, and runs on frame by frame until it is 150 ahead.</summary>
		Transform ToTheNextLaser()
		{
			Transform laser = Next("laser");
			RunUntil(() => Ahead(laser) < 300, 40);
			host.Execute("key A");
			// Steps of 0.03 seconds, at most 30 of them, stop as soon as the laser is under 150
			// ahead.
			for (int i = 0; i < 30 && Ahead(laser) >= 150; i++) host.Execute("tick 0.03");
			return laser;
		}

		[Fact]
		public void TheLabsLaserIsDuckedUnderOrJumpedOverAndRunningStraightIntoItElectrocutes()
		{
			StartLevelRun(7);
			// The first laser is ducked with a down swipe and the second jumped with W; D returns
			// to the right lane after each.
			foreach (string move in new[] { "swipe down", "key W" })
			{
				Transform laser = ToTheNextLaser();
				host.Execute(move);
				RunUntil(() => Ahead(laser) < -80, 1);
				RunUntil(() => RunnerState == "run", 1);
				host.Execute("key D");
			}
			// The third laser is met with no move.
			ToTheNextLaser();
			RunUntil(() => RunnerState == "electric", 1);
			Assert.Empty(Engine.Errors);
		}

		[Theory]
		[InlineData("gbh", "gjump")]
		[InlineData("ero", "juwit")]
		[InlineData("lump", "lump")]
		public void ASwipeUpAsALowWallOrALumpNearsLeapsOrVaultsIt(string name, string state)
		{
			StartLevelRun(7);
			Transform piece = Next(name);
			RunUntil(() => Ahead(piece) < 400, 40);
			host.Execute("key A");
			RunUntil(() => Ahead(piece) < 300, 1);
			host.Execute("swipe up");
			RunUntil(() => RunnerState == state, 1);
			RunUntil(() => Ahead(piece) < -80, 2);
			Assert.NotEqual("crashed", RunnerState);
			Assert.Empty(Engine.Errors);
		}
	}
}
