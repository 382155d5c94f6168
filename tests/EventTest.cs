/*
 * Seeds PlayerPrefs with the event window's end day, the event type and an optional record. It
 * then loads main, drives the home screen by sending press messages to objects by path, and reads
 * texts, tags and animator states back.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class EventTest : GameTest, IDisposable
	{
		/// <summary>
		/// letstoevent is static and one test sets it, so it is reset after every test, when xUnit
		/// disposes the instance.
		/// </summary>
		public void Dispose() { BCHomeArea.letstoevent = 0; }

		/// <summary>
		/// Whole days from DateTime.MinValue to today's UTC date, the scale in which doyForEvent is
		/// written.
		/// </summary>
		static int Today { get { return (DateTime.UtcNow.Date - DateTime.MinValue).Days; } }

		/// <summary>Loads main inside a running window of event 1, ending <paramref name="days"/> from today.</summary>
		void Load(int days, string record = null)
		{
			PlayerPrefs.SetInt("doyForEvent", Today + days);
			PlayerPrefs.SetInt("ietype", 1);
			if (record != null) PlayerPrefs.SetString("event1", record);
			host.LoadMain();
			host.Execute("tick 1.1");
		}

		void OpenBoard()
		{
			host.Execute("send home/buttons/events PressedDown");
			host.Execute("send home/buttons/events PressedUp");
		}

		static string Text(string path) { return At<Text>(path).text; }

		static string ToMidnight(DateTime t)
		{
			// Time left to midnight as hh:mm:ss: at 14:05:30 it gives 09:54:29.
			return (23 - t.Hour).ToString("00") + ":" + (59 - t.Minute).ToString("00") + ":" + (59 - t.Second).ToString("00");
		}

		static void AssertCountdown(string path, DateTime before)
		{
			// Either value passes, since the second may change between before and the check.
			Assert.Contains(Text(path), new[] { ToMidnight(before), ToMidnight(DateTime.Now) });
		}

		[Fact]
		public void AnEndedWindowSwitchesToTheOtherEventAndTheTaggedButtonOpensItsBoard()
		{
			PlayerPrefs.SetInt("doyForEvent", Today - 1);
			PlayerPrefs.SetInt("ietype", 1);
			host.LoadMain();
			host.Execute("tick 1.1");

			Assert.Equal(2, PlayerPrefs.GetInt("ietype"));
			Assert.Equal(new[] { 100, 500, 1000, 2500 }, iEventsManager.elimits);
			Assert.Equal("1", At("home/buttons/events").tag);
			Assert.True(At<Animator>("home/buttons/events").enabled);
			OpenBoard();
			Assert.Equal("eventpr", At<Animator>("home/buttons/events").state);
			Assert.True(At("home/activities").gameObject.activeInHierarchy);
			Assert.Equal("Collector", Text("home/activities/eventimge/tagarea/tag"));
			// The end day is read back after loading rather than taken from what was seeded.
			int days = PlayerPrefs.GetInt("doyForEvent") - Today;
			Assert.Equal(days + " DAYS", Text("home/activities/eventimge/time"));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void WithoutTheEventTagTheButtonOpensTheNoNetworkDialog()
		{
			Load(2);
			At("home/buttons/events").tag = "Untagged";
			// The home animator is set to bumove first, so the change to mswaropen must come from
			// the press.
			At<Animator>("home").Play("bumove");
			host.Execute("send home/buttons/events PressedDown");
			host.Execute("tick 0.1");

			Assert.Equal("mswaropen", At<Animator>("home").state);
			Assert.Equal("2", At("home/exitgame").tag);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void EscapeFromTheBoardOrTheMapReturnsHomeWithTheCountsAndASecondEscapeOpensTheExitDialog()
		{
			PlayerPrefs.SetInt("tutype", 3);
			Load(2);
			int gems = 0;
			// The same steps run for the event board and then for the map button.
			foreach (string open in new[] { "send home/buttons/events PressedDown", "send home/buttons/mmode PressedDown" })
			{
				host.Execute(open);
				host.Execute(open.Replace("PressedDown", "PressedUp"));
				host.Execute("tick 1");
				// gemcnt is raised while away, to 7 and then 14, so the home screen must reread it
				// on return.
				PlayerPrefs.SetInt("gemcnt", gems += 7);
				host.Execute("key Escape");
				host.Execute("tick 1");
				Assert.Equal("bumove", At<Animator>("home").state);
				Assert.Equal("" + gems, Text("home/bupper/objects/titan/text"));
				host.Execute("key Escape");
				host.Execute("tick 0.1");
				Assert.True(At("home/exitgame/window").gameObject.activeInHierarchy);
				host.Execute("send home/exitgame/window PressedNo");
				host.Execute("tick 0.1");
			}
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void TappingAReachedGiftSavesItAndTheGiftAnimationUpdatesTheUpperBar()
		{
			// The record holds an end date, four taken flags with one per gift slot, and the
			// progress, which is 12000 here.
			Load(2, "31.12.2027;0;0;0;0;12000;");
			OpenBoard();
			Assert.True(At<BoxCollider2D>("home/activities/scroller/limits/2/take").enabled);
			Assert.False(At("home/activities/scroller/limits/3/take").gameObject.activeSelf);
			// 12000 of 25000 gives a fill of 0.48.
			Assert.Equal(0.48f, At<Image>("home/activities/bar/mask").fillAmount, 3);

			foreach (int slot in new[] { 0, 2 })
			{
				// Slot n is tapped at x 160 + 320n, so slots 0 and 2 are tapped at 160 and 800.
				Vector2 tap = new Vector2(160 + 320 * slot, 200);
				// Two queued frames, a touch beginning and then ending at the same point, make one
				// tap.
				Input.QueueTouches(new[] { new Touch { position = tap, phase = TouchPhase.Began } },
					new[] { new Touch { position = tap, phase = TouchPhase.Ended } });
				host.Execute("tick 0.7");
			}

			Assert.Equal(5, PlayerPrefs.GetInt("gemcnt"));
			Assert.Equal(5000, PlayerPrefs.GetInt("isocnt"));
			// The flags of slots 0 and 2 are set, while the date and progress stay as they were.
			Assert.Equal("31.12.2027;1;0;1;0;12000;", PlayerPrefs.GetString("event1"));
			Assert.Equal("5", Text("home/activities/bupper/objects/titan/text"));
			Assert.Equal("5000", Text("home/activities/bupper/objects/neogen/text"));
			Assert.True(At("home/activities/scroller/limits/0/check/tick").gameObject.activeSelf);
			Assert.False(At<BoxCollider2D>("home/activities/scroller/limits/0/take").enabled);

			host.Execute("key Escape");
			Assert.False(At("home/activities").gameObject.activeInHierarchy);
			OpenBoard();
			host.Execute("tick 0.1");
			Assert.Null(At<Animator>("home/activities/scroller/limits/2/take"));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void AnEventItemFillsTheWallWithItsProgressAndCountdown()
		{
			// An end day of today gives a countdown to midnight rather than a day count.
			Load(0, "31.12.2027;0;0;0;0;6000;");
			DateTime before = DateTime.Now;
			OpenBoard();
			host.Execute("send home/activities/list/1 PressedDown");
			host.Execute("send home/activities/list/1 PressedUp");
			host.Execute("tick 0.1");

			Assert.True(At("home/activities/wall").gameObject.activeInHierarchy);
			Assert.Equal("Marathon", Text("home/activities/wall/tag"));
			Assert.Equal("6000 / 25000", Text("home/activities/wall/bar/lim"));
			// The fill is the progress share: 6000 of 25000 is 0.24.
			Assert.Equal(0.24f, At<Image>("home/activities/wall/bar/mask").fillAmount, 3);
			AssertCountdown("home/activities/wall/time", before);
			AssertCountdown("home/activities/list/1/time", before);
			AssertCountdown("home/activities/eventimge/time", before);

			host.Execute("key Escape");
			Assert.False(At("home/activities/wall").gameObject.activeSelf);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void TheBoardsStartButtonStartsTheEventRun()
		{
			Load(2);
			PlayerPrefs.SetString("curmission", "Run 1000 m;1000;0;");
			OpenBoard();
			host.Execute("send home/activities/list/1 PressedDown");
			host.Execute("send home/activities/list/1 PressedUp");
			host.Execute("send home/activities PressedPlayUp");
			host.Execute("tick 0.1");

			// The static flag now reads 1, which Dispose puts back to 0.
			Assert.Equal(1, BCHomeArea.letstoevent);
			// Starting the event run clears the stored mission.
			Assert.Equal("", PlayerPrefs.GetString("curmission"));
			Assert.False(At("home").gameObject.activeSelf);
			Assert.True(At("gamecanvas/ingame").gameObject.activeSelf);
			host.Execute("tick 2");
			Assert.NotEqual("", At<Text>("gamecanvas/ingame/score/dist").text);
			Assert.Empty(Engine.Errors);
		}
	}
}
