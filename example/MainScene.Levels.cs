using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	public static partial class MainScene
	{
		/// <summary>Where the level sections start along the track (world z) and the lower level's height.</summary>
		public const float LabZ = 1000, ZeroGravityZ = 23500, HangarZ = 29000, IndoorZ = 33500, ShaftZ = 36000, HeroZ = 37500, LowerY = -400, HangarObjsBack = 6000;

		/// <summary>
		/// The level sections ahead of the runner, each a root whose scripts build it from the XML
		/// layouts by cloning its template children: the lab (from z 1000; its obstacles and pickups
		/// keep to the side lanes), the zero-gravity section, the hangar ending in the down elevator, and
		/// below it the indoor section and the upper elevator, which brings the runner up to the hero
		/// platform, past whose end a zone drops the runner into nothing. The areas the elevators lead to stay hidden until the canvas shows them (its arefs).
		/// Sections lie along world z, turned so that a layout's x runs along the track and its z across.
		/// </summary>
		static partial void BuildLevels()
		{
			Transform root = Find("mainroot");
			Transform midpoint = root.Find("hver/hor/midpoint");
			BuildLab(midpoint);
			BuildZeroGravity(root, midpoint);
			BuildHangar(midpoint);
			Transform indoor = BuildIndoor(midpoint);
			BuildUpperElevator();
			Transform hero = Inactive(Root("hero", false));
			Place(hero, new Vector3(0, 0, HeroZ));
			Add<AudioSource>(hero);
			Add<BCPlatformManager>(hero).midpoint = midpoint;
			Inactive(Ui(hero, "armed"));
			Box(Inactive(Ui(hero, "shiled")), "shid", 12, 24);
			Place(Zone(Ui(hero, "end"), "BCNoAnyThing"), new Vector3(0, 0, 1024));
			Find("gamecanvas").GetComponent<BCDownButton>().arefs = new[] { indoor, hero };
			Add<BCTutUi>(Find("gamecanvas/tutui"));
			foreach (Action place in placements) place();
			placements.Clear();
		}

		static readonly List<Action> placements = new List<Action>();

		/// <summary>
		/// Places the object once the levels are built (an object made under a placed parent would keep
		/// its world position, so every part is made first at the origin).
		/// </summary>
		static Transform Place(Transform t, Vector3 at, float turn = 0, float scale = 1)
		{
			placements.Add(() => { t.localPosition = at; t.localRotation = Quaternion.Euler(0, turn, 0); t.localScale = Vector3.one * scale; });
			return t;
		}

		static Transform Section(string name, float z, float y = 0, float scale = 1)
		{
			return Place(Root(name, false), new Vector3(0, y, z), -90, scale);
		}

		/// <summary>A point of a section that far along the track.</summary>
		static Vector3 Track(float along) { return new Vector3(along, 0, 0); }

		static Transform Template(Transform parent, string path, Vector3 at)
		{
			return Place(Inactive(Ui(parent, path)), at);
		}

		static BoxCollider Box(Transform t, string tag, float size, float height)
		{
			if (tag != null) t.tag = tag;
			BoxCollider box = Add<BoxCollider>(t);
			box.size = new Vector3(size, height, size);
			box.center = new Vector3(0, height / 2, 0);
			return box;
		}

		/// <summary>The template "idhill" that BCscHillCrea grows: its hill piece "h" and its "end".</summary>
		static void HillTemplate(Transform parent, Vector3 at)
		{
			Transform idhill = Template(parent, "idhill", at);
			Add<BCscHillCrea>(idhill);
			Ui(idhill, "h");
			Ui(idhill, "end");
		}

		/// <summary>
		/// A pickup holder "isos": a power-up "ao" and a mission item "mo", each touched by its box, and
		/// ahead of them a row of isos, built like the pile's so that the magnet pulls them.
		/// </summary>
		static void Pickups(Transform parent, Vector3 at, float size)
		{
			Transform isos = Template(parent, "isos", at);
			isos.tag = "isos";
			foreach (string name in new[] { "ao", "mo" })
			{
				Transform item = Inactive(Ui(isos, name));
				Box(item, null, size, size * 2);
				Add<MeshRenderer>(item);
				Ui<MeshRenderer>(item, "imge");
			}
			for (int i = 1; i <= 5; i++)
			{
				Transform iso = Ui(isos, "iso" + i);
				Place(iso, new Vector3(i * 4 * size, 0, 0));
				Stopped(iso);
				Add<BCIsoAnim>(iso);
				Ui<MeshRenderer>(iso, "iso/Laser");
				Add<MeshRenderer>(iso.Find("iso"));
				Box(iso, "iso", size, size * 2).center = Vector3.zero;
			}
		}

		static Animator Stopped(Transform t)
		{
			Animator a = Add<Animator>(t);
			a.enabled = false;
			return a;
		}

		/// <summary>What an animation clip of the object does: events sent at their times, a part moved.</summary>
		static LevelClip Clip(Transform t, string state, Transform receiver, params object[] timedEvents)
		{
			LevelClip clip = t.gameObject.AddComponent<LevelClip>();
			clip.state = state;
			clip.receiver = receiver;
			clip.times = timedEvents.Where((x, i) => i % 2 == 0).Select(x => Convert.ToSingle(x)).ToArray();
			clip.events = timedEvents.Where((x, i) => i % 2 == 1).Cast<string>().ToArray();
			clip.length = clip.times.Length > 0 ? clip.times.Max() : 0;
			return clip;
		}

		/// <summary>
		/// The lab, at half scale: SecondLabManager lays two grounds (clones of "ref", each built by
		/// OXmlManager from labsecond/grnds0..2, scale 24) and the side scenery and the object row "scobjs"
		/// build themselves. A laser's beam lies just off the ground, so a ducked runner passes under it.
		/// </summary>
		static void BuildLab(Transform midpoint)
		{
			Transform lab = Section("lab", LabZ, 0, 0.5f);
			Add<SecondLabManager>(lab);
			Transform tref = Inactive(Ui(lab, "ref"));
			Add<OXmlManager>(tref).refpoint = midpoint;
			Transform hill = Template(tref, "hill", Vector3.zero);
			hill.tag = "hill";
			Add<BCHillCrea>(hill);
			Ui(hill, "hill");
			Ui(hill, "end");
			Pickups(tref, Vector3.zero, 1);
			Add<BCStoneAnim>(Template(tref, "stone", Vector3.zero));
			Stopped(tref.Find("stone"));
			Transform laser = Template(tref, "laser", Vector3.zero);
			Stopped(laser);
			Add<BCLaserAnim>(laser);
			Box(Ui(laser, "col"), "laser", 3, 1.5f).center = new Vector3(0, 1.25f, 0);
			EnemyTemplates(tref, Vector3.zero, 12);

			Add<BCLabSecondAreaManager>(Ui(lab, "lsarea"));
			Add<RightSideArea>(Ui(lab, "rfa"));
			Add<SCSideArea>(Ui(lab, "sa"));
			Add<SecLabAcces>(Ui(lab, "scacce"));
			foreach (string path in new[] { "lsarea/floor", "lsarea/wall", "rfa/rack", "rfa/lamp", "sa/lb", "sa/rb", "scacce/tank", "scacce/pipe" })
				Template(lab, path, Vector3.zero);

			// SecLabObjManager removes what lies beyond local z -3072 right after building: the templates.
			Transform objs = Ui(lab, "scobjs");
			Place(objs, Track(3000));
			Add<AudioSource>(objs);
			Add<SecLabObjManager>(objs);
			Vector3 away = new Vector3(0, 0, -4000);
			HillTemplate(objs, away);
			Pickups(objs, away, 24);
			Enemy(objs, "enemy", away, 0.5f);
			Transform liquid = Template(objs, "liquid", away);
			Stopped(liquid);
			Add<BCGrLiq>(liquid);
		}

		/// <summary>
		/// The zero-gravity section: its head shows "ngarea" and "objects" (built from ngarea and
		/// nogravity0..3, or nogravity9 for the gravity tutorial) as the camera nears. The entry door
		/// tells the runner root to wait; past it the ground ends ("noground"), and near the exit door the
		/// runner is lifted and locked, then falls back to running past "exited". The tutorial layout holds
		/// the zone "tuto" that starts the gravity tutorial.
		/// </summary>
		static void BuildZeroGravity(Transform root, Transform midpoint)
		{
			Transform ng = Section("nogravity", ZeroGravityZ);
			Add<BCNGHead>(ng);
			Transform area = Inactive(Ui(ng, "ngarea"));
			Add<BCNGAreaManager>(area);
			Template(area, "tube", Vector3.zero);
			Template(area, "ring", Vector3.zero);
			Transform objects = Inactive(Ui(ng, "objects"));
			Add<AudioSource>(objects);
			Add<BCNoGravityManager>(objects).midpoint = midpoint;
			Vector3 away = new Vector3(0, 8000, 0);
			Template(objects, "lquad", away);
			Template(objects, "rquad", away);
			Add<BCNoGravityBoxAnim>(Box(Template(objects, "box", away), "barrier", 16, 16).transform);
			Transform door = Template(objects, "door", away);
			Stopped(door);
			Add<BCNoGPartDoor>(door);
			Zone(Template(objects, "tuto", away), "BCSetGravityTurorial");

			Transform entry = Ui(ng, "entry");
			Add<Animator>(entry);
			Add<BCNoGravityDoor>(Ui(entry, "frame/door"));
			Place(Zone(Ui(ng, "noground"), "BCNoGround"), Track(300));
			Transform exit = Ui(ng, "exit");
			Place(exit, Track(5000));
			Add<Animator>(exit);
			Add<BCNoGravityExitDoor>(Ui(exit, "frame/door"));
			Place(Zone(Ui(ng, "exited"), "BCNoGravityExited"), Track(5100));

			Transform runmanager = root.Find("hver/hor/runmanager");
			Clip(runmanager, "flyfall", root, 1f, "BCWakeUped");
			Clip(runmanager, null, null).Watch("runner", "Standup", "standed", 0.5f);
			Clip(runmanager, null, root, 0.3f, "BCSetRunScene", 0.5f, "BCGoAhead").Watch("runner", "RunWake", null, 0.5f);
		}

		static Transform Zone(Transform t, string message)
		{
			Add<LevelZone>(t).message = message;
			BoxCollider box = Add<BoxCollider>(t);
			box.size = new Vector3(240, 400, 40);
			box.center = new Vector3(0, 100, 0);
			return t;
		}

		/// <summary>
		/// The hangar: HFeadManager lays groups (clones of "ref", built by Feadable and HFeadObjs from
		/// hangar/group* and objs*), "grelly" with its blue parts (HBlueHead, HBlurlyManager, HBluelyObjs
		/// from boj*), the side strips (HSidesManager, HSetSides from side*), the accessories, and at the end
		/// "helev", the clone of the elevator "ele" that takes the runner down to the lower level.
		/// </summary>
		static void BuildHangar(Transform midpoint)
		{
			Transform hangar = Section("hangar", HangarZ);
			Add<HaHead>(hangar);
			Transform fead = Ui(hangar, "fead");
			Add<HFeadManager>(fead);

			Transform gref = Inactive(Ui(fead, "ref"));
			Add<Feadable>(gref);
			Transform grnd = Template(gref, "grnd", Vector3.zero);
			Add<HangarGround>(grnd);
			Inactive(Ui(grnd, "ds"));
			Inactive(Ui(grnd, "si"));
			// The row "objs" lies far behind its group (its layouts place their pieces that much further on), so that
			// it wakes early enough for its power-up time to come before its holders come into reach.
			Transform objs = Place(Inactive(Ui(gref, "objs")), Track(-HangarObjsBack));
			Transform sbrk = Template(gref, "sbrk", Vector3.zero);
			Add<AudioSource>(sbrk);
			Add<SetSbrk>(sbrk).objs = objs;
			BCJumpSmAnim jump = Add<BCJumpSmAnim>(Inactive(Ui(sbrk, "grpd/smk")));
			jump.imge = Frames("jump");
			Add<MeshRenderer>(jump.transform);
			Transform bomb = Ui(sbrk, "bomb");
			Stopped(bomb);
			Add<GSmGround>(bomb).bfx = sbrk;
			Ui(bomb, "ch/smo");
			Inactive(Ui(bomb, "exp"));
			Clip(bomb, "", null, 0.5f, "Expooo", 1.5f, "SmClear");
			Transform tbrk = Template(gref, "tbrk", Vector3.zero);
			Add<SetTbrk>(tbrk).objs = objs;
			Ui(tbrk, "smk");
			Inactive(Ui(tbrk, "floo"));

			Add<HFeadObjs>(objs).refpoint = midpoint;
			Add<BCClearDecay>(objs);
			Transform hill = Template(objs, "hill", Vector3.zero);
			hill.tag = "hill";
			Add<BCHillCrea>(hill);
			Ui(hill, "hill");
			Ui(hill, "end");
			Transform car = Template(objs, "car", Vector3.zero);
			Box(car, "barrier", 16, 24);
			Add<HCarStates>(car);
			Ui(car, "sdw");
			BCSetSmokeAnim smoke = Add<BCSetSmokeAnim>(Inactive(Ui(car, "smk")));
			smoke.imge = Frames("smoke");
			Add<MeshRenderer>(smoke.transform);
			Template(objs, "rmb", Vector3.zero);
			Template(objs, "rmbx", Vector3.zero);
			Pickups(objs, Vector3.zero, 12);
			Transform attacker = Template(objs, "attacker", Vector3.zero);
			Add<AudioSource>(attacker);
			Add<HAttacker>(attacker);
			Add<HAtactive>(Inactive(Ui(attacker, "ch")));

			Transform bef = Inactive(Ui(Inactive(Ui(fead, "grelly")), "head/bef"));
			Add<HBlueHead>(bef.parent);
			Add<HBlurlyManager>(bef);
			Inactive(Ui(bef, "part"));
			Transform boj = Inactive(Ui(bef, "boj"));
			Add<HBluelyObjs>(boj).refpoint = midpoint;
			Add<BCClearDecay>(boj);
			Template(boj, "box", Vector3.zero);
			Pickups(boj, Vector3.zero, 12);

			Transform sides = Ui(fead, "sides");
			Add<HSidesManager>(sides);
			for (int i = 0; i < 3; i++)
			{
				Transform side = Inactive(Ui(sides, "side" + i));
				Add<HSetSides>(side);
				Transform sb0 = Template(side, "sb0", Vector3.zero);
				Add<HSetSide0>(sb0);
				foreach (string path in new[] { "lide/ex", "ride/ex" }) Inactive(Ui(sb0, path));
				foreach (string path in new[] { "lide/bu", "ride/bu" }) Ui(sb0, path);
				Transform sb1 = Template(side, "sb1", Vector3.zero);
				Add<HSetSide1>(sb1);
				Ui(sb1, "left/bu");
				Ui(sb1, "right/bu");
				Template(side, "gree", Vector3.zero);
			}
			Transform acces = Ui(fead, "acces");
			Add<HAccessories>(acces);
			Template(acces, "acc", Vector3.zero);
			Inactive(Ui(fead, "tutor"));

			// The elevator: its opening clip tags the cabin "hele" (the runner's body rides in it), then
			// turns the camera and plays "down", which lowers the cabin to the lower level.
			Transform ele = Inactive(Ui(fead, "ele"));
			Stopped(ele);
			Add<HelevatorHead>(ele).sfx = Add<AudioSource>(ele);
			Transform cabin = Ui(ele, "down");
			Place(cabin, new Vector3(0, -5, 0));
			Box(cabin, null, 40, 40);
			Transform cabins = Ui(ele, "cabins");
			Add<HCabinGenerator>(cabins);
			Template(cabins, "cab", Vector3.zero);
			Clip(ele, "", null, 0.5f, "HeleTag", 4.5f, "HTurnCam", 5f, "HGoEle");
			LevelClip down = Clip(ele, "down", null, 1f, "SetNextStep", 1.8f, "HeleReturn", 2f, "HeleDownStop");
			down.mover = cabin;
			down.move = new Vector3(0, LowerY, 0);
		}

		static Texture[] Frames(string name)
		{
			return Enumerable.Range(0, 4).Select(i => (Texture)Resources.Load("effects/" + name + i, typeof(Texture))).ToArray();
		}

		/// <summary>The lower level's indoor section (an area the down elevator shows): BCIDHead has "objects" build five of indoor/idobjs0..5.</summary>
		static Transform BuildIndoor(Transform midpoint)
		{
			Transform indoor = Inactive(Section("indoor", IndoorZ, LowerY));
			Add<BCIDHead>(indoor);
			Add<BCiDAreaManager>(Ui(indoor, "idarea"));
			Template(indoor, "idarea/wall", Vector3.zero);
			Template(indoor, "idarea/lamp", Vector3.zero);

			Transform objects = Ui(indoor, "objects");
			Add<AudioSource>(objects);
			Add<BCInDoorManager>(objects).midpoint = midpoint;
			Vector3 away = new Vector3(0, 0, -4000);
			HillTemplate(objects, away);
			Pickups(objects, away, 12);
			Add<BCiDBoxAnim>(Box(Ui(Template(objects, "box", away), "crate"), "barrier", 32, 24).transform);
			Add<MeshRenderer>(objects.Find("box/crate"));
			Transform bomb = Template(objects, "bomb", away);
			Add<AudioSource>(bomb);
			Add<BCiDBombAnim>(bomb);
			Add<HAtactive>(Inactive(Ui(bomb, "ch")));
			Transform door = Template(objects, "door", away);
			Stopped(door);
			Add<BCIDDoor>(door);
			Transform medal = Template(objects, "medal", away);
			Stopped(medal);
			Add<AudioSource>(medal);
			Add<BCIDMedal>(medal);

			// A pile of isos: touching one sends them all to the runner.
			Transform piles = Ui(indoor, "piles");
			Place(piles, Track(600));
			Add<BCIsosManager>(piles);
			for (int i = 0; i < 3; i++)
			{
				Transform iso = Ui(piles, "iso" + i);
				Place(iso, new Vector3(i * 24, 0, 0));
				Stopped(iso);
				Add<BCIsoAnim>(iso);
				Ui<MeshRenderer>(iso, "iso/Laser");
				Add<MeshRenderer>(iso.Find("iso"));
				Box(Ui(iso, "pile"), "pile", 12, 24);
			}
			return indoor;
		}

		/// <summary>
		/// The upper elevator at the lower level's end, in a shaft turned like the sections: its door opens
		/// as the camera nears, its clip carries the cabin up, and halfway it moves itself (BCSetPosThis)
		/// to (1024,-896,-864) in the shaft. The shaft stands 864 to the side and so high that this spot is
		/// the top, on the runner's line at the upper level, 1024 further on; the elevator starts on the
		/// same line at the lower level (its cabin 5 below it, like the hangar's).
		/// </summary>
		static void BuildUpperElevator()
		{
			const float shaftY = 896 + 5;
			Transform shaft = Place(Root("shaft", false), new Vector3(-864, shaftY, ShaftZ), -90);
			Transform hupper = Ui(shaft, "hupper");
			Place(hupper, new Vector3(0, LowerY + 5 - shaftY, -864));
			Stopped(hupper);
			Add<HupperElevator>(hupper).sfx = Add<AudioSource>(hupper);
			Transform door = Ui(hupper, "door");
			Stopped(door);
			Clip(door, "", hupper, 4.5f, "HGoEle");
			Transform cabin = Ui(hupper, "down");
			Place(cabin, new Vector3(0, -5, 0));
			Box(cabin, "hele", 40, 40);
			Clip(hupper, "", null, 0.2f, "HTurnCam", 0.5f, "ClearArefs", 1f, "SetNextStep", 1.5f, "HeleReturn", 2f, "HeleDownStop");
		}
	}

	/// <summary>
	/// The host's stand-in for one animation clip of an object's Animator, or of the child's it watches
	/// (cloned with its object, so it works for templates too): it starts when the animator plays
	/// <see cref="state"/> ("" for the default clip, which starts when the animator is enabled) or,
	/// when it waits for a trigger, when that trigger is set; it sends its events at their times to the receiver (the
	/// animator's object when none), moves the mover, and at its end plays the state that follows. It runs at the
	/// animator's speed, holds while the animator is disabled, and stops when another state is played.
	/// </summary>
	public class LevelClip : MonoBehaviour
	{
		public string state = "";
		public string watch = "";
		public string trigger = "";
		public string then = "";
		public float length;
		public float[] times = new float[0];
		public string[] events = new string[0];
		public Transform receiver;
		public Transform mover;
		public Vector3 move;
		int plays, triggered;
		bool wasEnabled;

		public LevelClip Watch(string child, string trigger, string then, float length)
		{
			watch = child;
			this.trigger = trigger;
			this.then = then;
			this.length = length;
			return this;
		}

		void LateUpdate()
		{
			Transform t = watch == "" ? transform : transform.Find(watch);
			Animator a = t == null ? null : t.GetComponent<Animator>();
			if (a == null) return;
			bool start;
			if (trigger != "")
			{
				int n = a.triggers.Count(x => x == trigger);
				start = n > triggered;
				triggered = n;
			}
			else if (state == "") start = a.enabled && !wasEnabled;
			else start = a.plays != plays && a.state == state;
			wasEnabled = a.enabled;
			plays = a.plays;
			if (start) StartCoroutine(Play(a));
		}

		IEnumerator Play(Animator a)
		{
			Transform to = receiver != null ? receiver : a.transform;
			Vector3 from = mover != null ? mover.localPosition : Vector3.zero;
			float t = 0;
			int next = 0, play = a.plays;
			while (t < length || next < events.Length)
			{
				yield return null;
				if (a.plays != play) yield break;
				if (a.enabled) t += Time.deltaTime * a.speed;
				if (mover != null) mover.localPosition = from + move * Mathf.Min(1, t / length);
				for (; next < events.Length && times[next] <= t + 1e-4f; next++) to.SendMessage(events[next]);
			}
			if (!string.IsNullOrEmpty(then)) a.Play(then);
		}
	}

	/// <summary>The host's stand-in for a trigger event: the runner's body entering the box sends the message to the runner root.</summary>
	public class LevelZone : MonoBehaviour
	{
		public string message;

		void OnTriggerEnter(Collider other)
		{
			if (other.GetComponent<BCControll>() != null) other.transform.root.SendMessage(message);
		}
	}
}
