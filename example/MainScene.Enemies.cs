using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	public static partial class MainScene
	{
		/// <summary>
		/// The runner's clips on the attack path: the hits fire the hit event and, at their end, BCAnimFid,
		/// then run on; the slide ("down") fires BCSlideTheEnemy on the midpoint; the vault ("lump") fires
		/// SetLumpEnd; the fall into nothing ("noany") ends on the run's board. The lifts "upup" and
		/// "longup" of "hver" end with NanAir, and its "falling" lowers the runner.
		/// </summary>
		static partial void BuildEnemies()
		{
			Transform root = Find("mainroot"), hver = root.Find("hver");
			Transform runmanager = hver.Find("hor/runmanager"), midpoint = hver.Find("hor/midpoint");
			RunnerClip(runmanager, "longhit", null, "run", 0.2f, "FilintaNowHitEnemy", 0.6f, "BCAnimFid");
			RunnerClip(runmanager, "shorthit", null, "run", 0.1f, "BCNowHitEnemy", 0.5f, "BCAnimFid");
			RunnerClip(runmanager, "down", midpoint, null, 0f, "BCSlideTheEnemy");
			RunnerClip(runmanager, "lump", null, "run", 0.8f, "SetLumpEnd");
			RunnerClip(runmanager, "noany", null, null, 1.2f, "BCShowBoard");
			Clip(hver, "upup", null, 0.5f, "NanAir");
			Clip(hver, "longup", null, 0.6f, "NanAir");
			LevelClip falling = Clip(hver, "falling", null);
			falling.length = 1;
			falling.mover = hver;
			falling.move = new Vector3(0, -200, 0);
		}

		static LevelClip RunnerClip(Transform runmanager, string state, Transform receiver, string then, params object[] timedEvents)
		{
			LevelClip clip = Clip(runmanager, state, receiver, timedEvents);
			clip.watch = "runner";
			clip.then = then;
			return clip;
		}

		/// <summary>
		/// The enemies that the runner's midpoint and body tell apart, as templates of a layout whose
		/// pieces are <paramref name="unit"/> world units to one: the cops ("redcop" to hit, "enemy" to
		/// slide into, "yewcop" with its shield), the low "gbh" to leap, the "lump" to vault with the wall
		/// ("mdl") behind it, the "ero" ramp before a low "gbh" wall, and the rock ("rocc").
		/// </summary>
		static void EnemyTemplates(Transform parent, Vector3 at, float unit)
		{
			Enemy(parent, "redcop", at, unit);
			Enemy(parent, "enemy", at, unit);
			Inactive(Enemy(parent, "yewcop", at, unit).Find("arm"));
			Part(Template(parent, "gbh", at), "gbh", 40, 10, unit);
			Transform lump = Template(parent, "lump", at);
			Part(Ui(lump, "front"), "lump", 40, 10, unit);
			Part(Ui(lump, "mdl"), "barrier", 24, 30, unit, 40);
			Transform ero = Template(parent, "ero", at);
			Part(Ui(ero, "front"), "ero", 12, 10, unit);
			Part(Ui(ero, "mdl"), "gbh", 40, 10, unit, 40);
			Part(Ui(Template(parent, "rocc", at), "rock"), "rocc", 24, 20, unit);
		}

		/// <summary>A cop (BCEnemy, which BCDoHit reaches) whose "arm", tagged as the piece is named, is what is hit.</summary>
		static Transform Enemy(Transform parent, string name, Vector3 at, float unit)
		{
			Transform enemy = Template(parent, name, at);
			Add<Animator>(enemy);
			Add<BCEnemy>(enemy);
			Transform arm = Part(Ui(enemy, "arm"), name, 16, 40, unit);
			Add<Animator>(arm);
			Inactive(Ui(arm, "arrows"));
			Ui<ParticleSystem>(enemy, "efe");
			Ui<ParticleSystem>(enemy, "bolt");
			return enemy;
		}

		/// <summary>A tagged box that far along the track, square across it, from just under the ground to that height (world units).</summary>
		static Transform Part(Transform t, string tag, float width, float height, float unit, float along = 0)
		{
			t.tag = tag;
			BoxCollider box = Add<BoxCollider>(t);
			box.size = new Vector3(width, height + 2, width) / unit;
			box.center = new Vector3(along, height / 2 - 1, 0) / unit;
			return t;
		}
	}
}
