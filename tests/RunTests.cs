using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>The run: started from the home canvas's run button, driven by keys, swipes, trigger boxes and animation events.</summary>
	public abstract class RunTest : GameTest
	{
		protected const string RunnerPath = "mainroot/hver/hor/runmanager/runner";

		protected void StartRun()
		{
			host.LoadMain();
			host.Execute("send home/buttons/run UnLimitedRun");
			host.Execute("tick 1");
		}

		protected static string State(string path) { return At<Animator>(path).state; }
		protected static string Text(string path) { return At<Text>(path).text; }
		protected static bool Active(string path) { return At(path).gameObject.activeInHierarchy; }

		/// <summary>A box tagged <paramref name="tag"/> in the runner's way, that far ahead of it.</summary>
		protected static Transform Item(string tag, float ahead, Transform parent = null, float x = 0)
		{
			GameObject go = new GameObject(tag) { tag = tag };
			if (parent != null) go.transform.parent = parent;
			go.transform.position = new Vector3(x, 12, At("mainroot").position.z + ahead);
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
			return objects;
		}

		/// <summary>Runs until the runner has crashed (it stops moving), at most the given seconds.</summary>
		protected void RunUntilCrash(float seconds = 3)
		{
			for (int i = 0; i < seconds * 30 && State(RunnerPath) != "crashed"; i++) host.Execute("tick 0.03");
			Assert.Equal("crashed", State(RunnerPath));
		}
	}

	public class RunStartTest : RunTest
	{
		[Fact]
		public void RunButtonStartsAnUnlimitedRunThatCountsDistanceByTheCharacterFactorAndSpeedsUpByStage()
		{
			PlayerPrefs.SetInt("curcarId", 2);
			PlayerPrefs.SetString("character2", "NINJA;500;40;0;0;0;0;1;");
			PlayerPrefs.SetString("curmission", "RUN 500;500;0;");
			BCHomeArea.letstoevent = 2;
			host.LoadMain();
			host.Execute("send home/buttons/run UnLimitedRun");
			host.Execute("tick 2");

			Assert.Equal("", PlayerPrefs.GetString("curmission"));
			Assert.Equal(0, BCHomeArea.letstoevent);
			Assert.False(At("home").gameObject.activeSelf);
			Assert.True(Active("gamecanvas/ingame"));
			Assert.Equal("1.200", Text("gamecanvas/ingame/score/dist"));
			Assert.Equal("run", State(RunnerPath));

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
			host.Execute("swipe down");
			Assert.Equal("down", State(RunnerPath));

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

	public class RunPickupTest : RunTest
	{
		[Fact]
		public void PickupsCountPowerUpsRunOutTheShieldStopsACrashAndAnAttackDefeatsARedCop()
		{
			StartRun();
			Item("iso", 40);
			Item("miso", 80);
			Item("iso", 120);
			Item("ogem", 160);
			Item("spto", 200);
			Item("shid", 240);
			Item("barrier", 280);
			host.Execute("tick 1");

			Assert.Equal("3", Text("gamecanvas/ingame/isos/txt"));
			Assert.Equal(1, PlayerPrefs.GetInt("gemcnt"));
			Assert.Equal(1, PlayerPrefs.GetInt("spintoken"));
			Assert.Equal("shid", At<Image>("gamecanvas/ingame/objbar/imge").sprite.name);
			Assert.True(Active("gamecanvas/ingame/objbar"));
			Assert.True(Active("mainroot/hver/hor/runmanager/shid"));
			Assert.Equal("run", State(RunnerPath));
			Assert.Null(Engine.Objects.FirstOrDefault(o => o.tag == "iso" || o.tag == "ogem"));

			host.Execute("tick 11");
			Assert.False(Active("gamecanvas/ingame/objbar"));
			Assert.False(Active("mainroot/hver/hor/runmanager/shid"));
			Assert.Equal(0, BCControll.shidid);
			Item("iso", 40);
			host.Execute("tick 0.2");
			Assert.Equal("4", Text("gamecanvas/ingame/isos/txt"));

			Transform cop = new GameObject("cop").transform;
			cop.gameObject.AddComponent<Animator>();
			cop.gameObject.AddComponent<BCEnemy>();
			new GameObject("efe").AddComponent<ParticleSystem>().transform.parent = cop;
			new GameObject("bolt").AddComponent<ParticleSystem>().transform.parent = cop;
			Transform arm = Item("redcop", 100, cop);
			arm.name = "arm";
			arm.gameObject.AddComponent<Animator>();
			new GameObject("arrows").transform.parent = arm;
			host.Execute("send " + RunnerPath + "/body BCAnimId 112");
			host.Execute("tick 0.3");
			Assert.Equal("hitit", arm.tag);
			Assert.StartsWith("dohi", cop.GetComponent<Animator>().state);
			Assert.Equal("run", State(RunnerPath));
			Assert.Empty(Engine.Errors);
		}
	}
}
