/*
 * Builds the events area: an "events" root holding iEventsManager, and, under the home canvas, the
 * event board "activities" and the mission map "mmap". Both screens stay hidden until the canvas
 * animator reaches "iEvents" or "mmap", and "rehome" hides them again. BuildEvents binds those
 * states before it hands each screen to its builder. The bound actions look up children only when
 * their state plays, so parts that are built later are still found. The home canvas must already
 * carry its Animator and a "buttons/events" child, because both are read here, not made.
 */
using UnityEngine;
using UnityEngine.UI;
using static Example.SceneKit;

namespace Example
{
	public static partial class MainScene
	{
		/// <summary>Today's event and the event screens; the mission map with its mission info.</summary>
		static partial void BuildEvents(Transform home)
		{
			Transform events = Root("events", false);
			// The manager is pointed at the home menu's events button, which is looked up rather
			// than created.
			Add<iEventsManager>(events).avents = home.Find("buttons/events");
			// The canvas animator is read, not added; its states bound below drive both screens.
			Animator canvas = home.GetComponent<Animator>();
			Transform activities = Inactive(Ui(home, "activities"));
			Transform mmap = Inactive(Ui(home, "mmap"));
			BackButton(Ui(activities, "bupper/objects/home"));
			BackButton(Ui(activities, "wall/back"));
			BackButton(Ui(mmap, "home"));
			// The upper bar is looked up when the state plays, so it does not matter that
			// BuildEventBoard makes "bupper" only afterwards.
			OnState(canvas, "iEvents", () => { activities.gameObject.SetActive(true); activities.Find("bupper").SendMessage("BCSetValues"); });
			OnState(canvas, "mmap", () => mmap.gameObject.SetActive(true));
			// One rehome action closes both screens, whichever of them was open.
			OnState(canvas, "rehome", () => { activities.gameObject.SetActive(false); mmap.gameObject.SetActive(false); });
			BuildEventBoard(home, activities);
			BuildMissionMap(home, mmap);
		}

		/// <summary>"activities": the event board with its gift slots, progress bar, event list and wall.</summary>
		static void BuildEventBoard(Transform home, Transform activities)
		{
			// The board's own animator; its states "ewall" and "1event", bound at the end of this
			// method, show and hide the wall.
			Animator board = Add<Animator>(activities);
			EventBoard eb = Add<EventBoard>(activities);
			eb.home = home;
			eb.sfx = Add<AudioSource>(activities);
			// These sprites exist by name only, with no image data.
			eb.titan = new Sprite { name = "titan" };
			eb.take = new Sprite { name = "take" };
			eb.taken = new Sprite { name = "taken" };
			foreach (string path in new[] { "eventimge/tagarea/tag", "eventimge/time", "giftgroup/tag", "dwnbar/start/tag", "bar/lim", "bar/done" })
				Ui<Text>(activities, path);
			Ui<Image>(activities, "eventimge");
			Ui<Image>(activities, "bar/mask");
			for (int i = 0; i < 3; i++) Ui<Text>(activities, "bar/" + i + "/lim");

			UpperBar(activities);
			Ui<Text>(activities, "bupper/objects/home/text");
			Transform eonr = Ui(activities, "bupper/objects/eonr");
			Animator gone = Add<Animator>(eonr);
			Add<EventObjectHead>(eonr);
			eb.eonr = eonr;
			eb.wineff = Add<AudioSource>(eonr);
			OnState(gone, "euneo", () => eonr.SendMessage("iNeogenUpdated"));
			OnState(gone, "eutitan", () => eonr.SendMessage("iTitanUpdated"));

			for (int i = 0; i < 4; i++)
			{
				Transform slot = Ui(activities, "scroller/limits/" + i);
				Ui<Text>(slot, "check/lim");
				Inactive(Ui(slot, "check/tick"));
				Ui<Image>(slot, "gift");
				Ui<Animator>(slot, "gift").enabled = false;
				// The gift's clip sends GiftGone at 0.5 to the board "activities", not to the gift
				// itself.
				Clip(slot.Find("gift"), "", activities, 0.5f, "GiftGone");
				Ui<Text>(slot, "gift/lim");
				Ui<Image>(slot, "gift/copy");
				Transform take = Inactive(Ui(slot, "take"));
				// Take buttons sit 320 apart starting at x 160: slot 0 at 160, slot 3 at 160 + 960
				// = 1120, all at y 200.
				take.localPosition = new Vector3(160 + 320 * i, 200, 0);
				Add<Image>(take);
				BoxCollider2D box = Add<BoxCollider2D>(take);
				box.size = new Vector2(200, 80);
				// Each take button starts inactive, with both its 200 by 80 collider and its pulse
				// animator switched off.
				box.enabled = false;
				Animator pulse = Add<Animator>(take);
				pulse.enabled = false;
				Add<TakePressed>(take);
				Ui<Text>(take, "tag");
				Ui<Outline>(take, "tag");
				// When the pulse animator reaches "take", that slot's TakePressed receives
				// PressedUp.
				OnState(pulse, "take", () => take.SendMessage("PressedUp"));
			}

			Transform wall = Inactive(Ui(activities, "wall"));
			Add<TheWallManager>(wall);
			foreach (string path in new[] { "tag", "time", "gift/gift", "bar/lim" }) Ui<Text>(wall, path);
			Ui<Image>(wall, "bar/mask");
			Add<EventStart>(Ui(wall, "start"));
			string[][] items = { new[] { "1", "Marathon", "20,000" }, new[] { "2", "Collector", "10,000" } };
			foreach (string[] item in items)
			{
				Transform t = Ui(activities, "list/" + item[0]);
				// Each list row's tag is its number, "1" or "2"; the name and gift amount go into
				// its texts, and every timer starts at 00:00:00.
				t.tag = item[0];
				Add<Animator>(t).enabled = false;
				Add<EventItem>(t).wall = wall;
				Ui<Text>(t, "tag").text = item[1];
				Ui<Text>(t, "time").text = "00:00:00";
				Ui<Text>(t, "gift/gift").text = item[2];
			}
			// Switching the wall off and then on makes it go through deactivation and activation
			// even when it was already showing.
			OnState(board, "ewall", () => { wall.gameObject.SetActive(false); wall.gameObject.SetActive(true); });
			OnState(board, "1event", () => wall.gameObject.SetActive(false));
		}

		/// <summary>A back button (EventsBack): Escape plays its "ofchar" clip, whose event is TurnHome.</summary>
		static void BackButton(Transform t)
		{
			Animator a = Add<Animator>(t);
			Add<EventsBack>(t);
			// The clip passes 0 as TurnHome's argument.
			OnState(a, "ofchar", () => t.SendMessage("TurnHome", 0));
		}

		/// <summary>"mmap": the map camera, the ten mission markers "0"-"9" and the mission info "head".</summary>
		static void BuildMissionMap(Transform home, Transform mmap)
		{
			// The cast throws unless Ui made a RectTransform for "head".
			RectTransform head = (RectTransform)Ui(mmap, "head");
			Add<BCMissionInfo>(head).home = home;
			Transform window = Inactive(Ui(head, "window"));
			Ui<Text>(window, "title");
			Ui<Text>(window, "limit");
			Ui<Image>(window, "imge");
			Transform missions = Ui(mmap, "missions");
			// Ten markers named "0" to "9", each inactive, with its "off" child hidden and its
			// button disabled; every marker's PressedMission points at the shared info head.
			for (int i = 0; i < 10; i++)
			{
				Transform marker = Inactive(Ui(missions, "" + i));
				Add<Animator>(marker);
				Inactive(Ui(marker, "off"));
				Ui<Image>(marker, "imge");
				Ui<Button>(marker, "imge").enabled = false;
				Ui<PressedMission>(marker, "imge").head = head;
			}
			// The marker layout script gets the map's own camera, which is created here under
			// mmap.
			Add<MMSetMissonsXY>(missions).xcamera = Ui<Camera>(mmap, "camera");
		}
	}
}
