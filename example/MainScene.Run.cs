using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using static Example.SceneKit;

namespace Example
{
	public static partial class MainScene
	{
		/// <summary>Lane offsets of the horizontal lane child's "left", "middle" and "right" states.</summary>
		public const float LaneWidth = 32;

		/// <summary>How high the vertical child's jump clips lift the runner at their peak (twice a barrier's height).</summary>
		public const float JumpHeight = 48;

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

			Transform root = BuildRunner();
			BCDownButton down = Add<BCDownButton>(game);
			down.manager = root;
			BuildInGame(game, root);
			BuildContinue(game, root);
			BuildComplete(game);
			Add<Animator>(Inactive(Ui(game, "tutui")));
			BuildPause(game, root);
			BuildFinal(game, root);
		}

		/// <summary>
		/// The runner root "mainroot" (moved forward by BCTouchManager, run screens by BCSceneManager) with
		/// "head", "hver" (jumps, the camera under "camgravity") and the horizontal lane child "hver/hor",
		/// which holds the runner manager "runmanager" (the runner "runner" with its "body", the shield
		/// "shid", "light", "actioncam") and, beside it, "midpoint" and "cofgiy". The clips of "hver" lift the
		/// runner; the runner's jump and duck clips end back on "run" (the duck lowers the body's box meanwhile),
		/// and its crash clips end by opening the continue screen.
		/// </summary>
		static Transform BuildRunner()
		{
			Transform root = Root("mainroot", false);
			Animator glide = Add<Animator>(root);
			BCTouchManager touch = Add<BCTouchManager>(root);
			BCSceneManager scene = Add<BCSceneManager>(root);
			Ui(root, "head").localPosition = new Vector3(0, 24, 0);

			Transform hver = Ui(root, "hver");
			Animator vertical = Add<Animator>(hver);
			Add<AudioSource>(hver);
			Transform camgravity = Ui(hver, "camgravity");
			Transform cam = Ui(camgravity, "camera");
			cam.tag = "MainCamera";
			cam.localPosition = new Vector3(0, 14, -8);
			Add<Camera>(cam);
			Add<BCSetStatics>(cam);

			Transform hor = Ui(hver, "hor");
			Animator lanes = Add<Animator>(hor);
			Transform runmanager = Ui(hor, "runmanager");
			Add<Animator>(runmanager).enabled = false;
			AudioSource objsfx = Add<AudioSource>(runmanager);
			Transform runner = Ui(runmanager, "runner");
			Add<Animator>(runner);
			Add<BCCharacterAnims>(runner);
			CharacterModel(runner);
			Ui(runner, "shadow");
			Ui(runner, "smoke");
			Transform body = Ui(runner, "body");
			BoxCollider box = Add<BoxCollider>(body);
			box.isTrigger = true;
			box.size = new Vector3(8, 24, 8);
			box.center = new Vector3(0, 12, 0);
			Add<AudioSource>(body);
			BCControll controll = Add<BCControll>(body);
			controll.objsfx = objsfx;
			Inactive(Ui(runmanager, "shid"));
			Ui<Light>(runmanager, "light");
			Inactive(Ui(runmanager, "actioncam"));

			Transform midpoint = Ui(hor, "midpoint");
			midpoint.localPosition = new Vector3(0, 0, 8);
			Add<AudioSource>(midpoint);
			BCMidpoint mid = Add<BCMidpoint>(midpoint);
			mid.runmanager = runmanager;
			mid.sefx = new[] { new AudioClip { name = "crash" }, new AudioClip { name = "hit" }, new AudioClip { name = "jump" }, new AudioClip { name = "down" }, new AudioClip { name = "effect" } };
			Transform cofgiy = Ui(hor, "cofgiy");
			cofgiy.localPosition = new Vector3(0, 12, 8);
			Add<BCClearAhead>(cofgiy);

			BCVerticalManager verticalManager = Add<BCVerticalManager>(hver);
			verticalManager.runmanager = runmanager;
			Add<BCHorizontalManager>(hor).runmanager = runmanager;
			touch.vchild = hver;
			touch.hchild = hor;
			touch.runmanager = runmanager;
			touch.camgravity = camgravity;
			scene.runmanager = runmanager;

			OnState(glide, "eglide", () => AfterClip(scene, 0.5f, () => root.SendMessage("BCCheckStatus")));
			OnState(lanes, "left", () => hor.localPosition = new Vector3(-LaneWidth, 0, 0));
			OnState(lanes, "middle", () => hor.localPosition = Vector3.zero);
			OnState(lanes, "right", () => hor.localPosition = new Vector3(LaneWidth, 0, 0));
			foreach (var lift in new[] { Tuple.Create("jump", 0.7f), Tuple.Create("jump2", 0.7f), Tuple.Create("upup", 0.5f),
				Tuple.Create("longup", 0.9f), Tuple.Create("gjump", 0.8f), Tuple.Create("lump", 0.8f) })
				OnState(vertical, lift.Item1, () =>
				{
					float from = hver.localPosition.y;
					Playing(verticalManager, vertical, lift.Item2, s => hver.localPosition = new Vector3(0, from * (1 - s) + JumpHeight * 4 * s * (1 - s), 0));
				});
			RunnerClip(runmanager, "jump", null, "run").length = 0.7f;
			RunnerClip(runmanager, "gjump", null, "run").length = 0.8f;
			RunnerClip(runmanager, "down", body, "run", 0f, "BCSetDown", 0.6f, "BCSetNormal");
			RunnerClip(runmanager, "crashed", null, null, 1f, "BCShowBoard");
			RunnerClip(runmanager, "electric", null, null, 1f, "BCShowFinalUi");
			RunnerClip(runmanager, "flycrash", null, null, 1f, "BCShowBoard");
			return root;
		}

		/// <summary>
		/// A clip of that length playing on the animator (at its speed, held while it is disabled, stopped when
		/// another state is played): each frame <paramref name="frame"/> gets the share played.
		/// </summary>
		static void Playing(MonoBehaviour owner, Animator a, float length, Action<float> frame)
		{
			owner.StartCoroutine(ClipTime(a, length, frame));
		}

		static IEnumerator ClipTime(Animator a, float length, Action<float> frame)
		{
			int play = a.plays;
			for (float t = 0; t < length; )
			{
				yield return null;
				if (a.plays != play) yield break;
				if (a.enabled) t += Time.deltaTime * a.speed;
				frame(Mathf.Min(1, t / length));
			}
		}

		/// <summary>The in-game canvas's HUD "ingame": score, distance, isos, mission progress, power-up bar.</summary>
		static void BuildInGame(Transform game, Transform root)
		{
			Transform ingame = Inactive(Ui(game, "ingame"));
			Animator modes = Add<Animator>(ingame);
			Add<BCInGame>(ingame);
			Ui<Text>(ingame, "score/cap");
			game.GetComponent<BCDownButton>().zArea = Ui<Text>(ingame, "score/xfactor");
			BCTouchManager touch = root.GetComponent<BCTouchManager>();
			touch.scenem = game;
			touch.distxt = Ui<Text>(ingame, "score/dist");
			root.GetComponent<BCSceneManager>().scenem = game;
			Transform fordis = Inactive(Ui(ingame, "fordis"));
			Ui<Image>(fordis, "green");
			Ui(fordis, "green/ball");
			Transform mission = Inactive(Ui(ingame, "mission"));
			Ui<Text>(mission, "mistxt");

			BCControll controll = root.Find("hver/hor/runmanager/runner/body").GetComponent<BCControll>();
			controll.isotxt = Ui<Text>(ingame, "isos/txt");
			Transform objbar = Inactive(Ui(ingame, "objbar"));
			Ui<Image>(objbar, "imge");
			Ui<Image>(objbar, "bar");
			Add<BCObjBar>(objbar).shid = root.Find("hver/hor/runmanager/shid");
			controll.objbar = objbar;

			OnState(modes, "distmode", () => fordis.gameObject.SetActive(true));
			OnState(modes, "missmode", () => mission.gameObject.SetActive(true));
			OnState(modes, "isomode", () => mission.gameObject.SetActive(true));
		}

		/// <summary>The continue panel: gem count, price button, video button and the five-step countdown.</summary>
		static void BuildContinue(Transform game, Transform root)
		{
			Transform panel = Inactive(Ui(game, "continue"));
			Add<AudioSource>(panel);
			BCContinue cont = Add<BCContinue>(panel);
			cont.sceman = root;
			Ui<Text>(panel, "midd/txt");
			cont.gemstxt = new[] { Ui<Text>(panel, "midd/gems/txt"), Ui<Text>(panel, "buttons/gem/price") };
			Ui<Text>(panel, "buttons/gem/btn/txt");
			Ui<Text>(panel, "buttons/video/btn/txt");
			Transform timet = Ui(panel, "midd/time");
			Add<Text>(timet);
			Animator counter = Add<Animator>(timet);
			Add<AudioSource>(timet);
			ContinueTime time = Add<ContinueTime>(timet);
			cont.timet = timet;
			OnState(counter, "counter", () => AfterClip(time, 1f, () => timet.SendMessage("SetTimeDown")));
		}

		static void BuildComplete(Transform game)
		{
			Transform complete = Inactive(Ui(game, "complete"));
			Add<BCCongrulations>(complete);
			foreach (string path in new[] { "midd/txt", "midd/rew/reward", "midd/rew/txt" }) Ui<Text>(complete, path);
			Ui<Image>(complete, "midd/rew/im0");
			Ui<Image>(complete, "midd/rew/im1");
		}

		/// <summary>The pause panel: three daily-goal bars, or the mission's bar in a mission.</summary>
		static void BuildPause(Transform game, Transform root)
		{
			Transform pause = Inactive(Ui(game, "pause"));
			Animator anim = Add<Animator>(pause);
			GamePaused paused = Add<GamePaused>(pause);
			paused.manager = root;
			foreach (string path in new[] { "front/gm", "goals/caption", "front/home/back/txt", "front/resume/back/txt", "mission/tag" })
				Ui<Text>(pause, path);
			paused.goals = new RectTransform[3];
			for (int i = 0; i < 3; i++)
			{
				Ui<Text>(pause, "goals/g" + i + "/tag");
				paused.goals[i] = (RectTransform)Ui<Image>(pause, "goals/g" + i + "/bar").transform;
				Ui<Image>(paused.goals[i], "green");
				Ui<Text>(paused.goals[i], "green/text");
			}
			paused.realmis = (RectTransform)Ui<Image>(pause, "mission/bar").transform;
			Ui<Image>(paused.realmis, "green");
			Ui<Text>(paused.realmis, "green/text");
			Ui<Image>(pause, "mission/splash/ring/img");
			Transform goals = pause.Find("goals"), mission = Inactive(pause.Find("mission"));
			OnState(anim, "default", () => { goals.gameObject.SetActive(true); mission.gameObject.SetActive(false); });
			OnState(anim, "mispause", () => { goals.gameObject.SetActive(false); mission.gameObject.SetActive(true); });
			Clip(pause, null, null, 0f, "GameNoPaused").Watch("", "Resume", null, 0);
		}

		/// <summary>
		/// The final canvas "final" with its screens "GameScore", "MissionFailed" and "MissionCom"; each
		/// clip of its animator ends by asking its screen for the run's data.
		/// </summary>
		static void BuildFinal(Transform game, Transform root)
		{
			Transform final = Inactive(Ui(game, "final"));
			Animator anim = Add<Animator>(final);
			BCFinalCvs cvs = Add<BCFinalCvs>(final);
			cvs.whosh = Ui<AudioSource>(final, "whosh");
			cvs.swip = Ui<AudioSource>(final, "swip");
			foreach (string name in new[] { "GameScore", "MissionFailed", "MissionCom" })
			{
				Transform screen = Inactive(Ui(final, name));
				BCFailedScene scene = Add<BCFailedScene>(screen);
				scene.manager = root;
				scene.runner = root.Find("hver/hor/runmanager");
				foreach (string path in new[] { "Fronts/gm", "Fronts/mid/score/score", "Fronts/down/home/imge/txt", "Fronts/down/replay/rimge/txt",
					name == "GameScore" ? "Fronts/mid/face/cnnt" : "Fronts/mid/miss/brm" })
					Ui<Text>(screen, path);
				scene.txt = new[] { Ui<Text>(screen, "Fronts/mid/iso/txt"), Ui<Text>(screen, "Fronts/mid/score/txt") };
				Ui<AudioSource>(screen, "Fronts/mid/iso");
				Ui<AudioSource>(screen, "Fronts/mid/score");
				scene.down = Ui(screen, "Fronts/down");
				Add<Animator>(scene.down);
				scene.mtxt = Ui<Text>(screen, "Fronts/mid/miss/tag");
				Ui<Image>(screen, "Fronts/mid/miss/ring/head");
				Ui(screen, "char");
			}
			OnState(anim, "gamescore", () => AfterClip(cvs, 1f, () => final.SendMessage("BCSendDataToFree")));
			OnState(anim, "failed", () => AfterClip(cvs, 1f, () => final.SendMessage("SendDataToFail")));
			OnState(anim, "completed", () => AfterClip(cvs, 1f, () => final.SendMessage("SendDataToCom")));
		}

		/// <summary>
		/// Joins the home canvas to the run (called by BuildHome): its run button, and the fields of
		/// BCHomeArea and BCSceneManager that reach across.
		/// </summary>
		public static void JoinRun(Transform home)
		{
			Transform root = Find("mainroot");
			home.GetComponent<BCHomeArea>().mainroot = root;
			root.GetComponent<BCSceneManager>().home = home;
			Ui<BCRunButton>(home, "buttons/run").home = home;
		}

		/// <summary>The end of a clip that lasts that long: its event runs then (while its object stays active).</summary>
		static void AfterClip(MonoBehaviour owner, float seconds, Action clipEnd)
		{
			owner.StartCoroutine(ClipEnd(seconds, clipEnd));
		}

		static IEnumerator ClipEnd(float seconds, Action clipEnd)
		{
			yield return new WaitForSeconds(seconds);
			clipEnd();
		}
	}
}
