/*
 * Opens the mission map from the home screen and checks which markers are shown, enabled or
 * animated for the saved progress, then starts a mission from its marker. OpenMap stores the
 * progress in currmiss before loading main, presses and releases the mission button and ticks
 * once. letstoevent is static and outlives a test, so Dispose sets it back to 0.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class MissionTest : GameTest, IDisposable
	{
		public void Dispose() { BCHomeArea.letstoevent = 0; }

		void OpenMap(int completed)
		{
			PlayerPrefs.SetInt("currmiss", completed);
			host.LoadMain();
			host.Execute("send home/buttons/mmode PressedDown");
			host.Execute("send home/buttons/mmode PressedUp");
			host.Execute("tick 0.1");
		}

		static Transform Marker(int i) { return At("home/mmap/missions/" + i); }

		[Fact]
		public void TheMissionButtonOpensTheMapAtTheSavedMission()
		{
			// With currmiss 3, marker 3 is current (enabled, Fiesta trigger), 2 shows off, 4 is
			// disabled, 0 hidden and 8 shown.
			OpenMap(3);

			Assert.Equal("mmap", At<Animator>("home").state);
			Assert.Equal(new Vector3(220f, 300f, -380f), At("home/mmap/camera").localPosition);
			Assert.True(Marker(2).Find("off").gameObject.activeSelf);
			Assert.True(Marker(3).Find("imge").GetComponent<Button>().enabled);
			Assert.Contains("Fiesta", Marker(3).GetComponent<Animator>().triggers);
			Assert.True(Marker(8).gameObject.activeSelf);
			Assert.False(Marker(0).gameObject.activeSelf);
			Assert.False(Marker(4).Find("imge").GetComponent<Button>().enabled);
			host.Execute("key Escape");
			Assert.False(At("home/mmap").gameObject.activeInHierarchy);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void TheCurrentMarkerShowsItsMissionAndPlayStartsIt()
		{
			OpenMap(3);
			// Set to 2 so the test sees Play reset it to 0.
			BCHomeArea.letstoevent = 2;
			host.Execute("send home/mmap/missions/3/imge PressedUp");

			Assert.True(At("home/mmap/head/window").gameObject.activeSelf);
			Assert.Equal("Defeat 5 enemies", At<Text>("home/mmap/head/window/title").text);
			Assert.Equal("5", At<Text>("home/mmap/head/window/limit").text);
			Assert.Equal("5", At<Image>("home/mmap/head/window/imge").sprite.name);
			host.Execute("send home/mmap/head PressedPlay");
			host.Execute("tick 0.1");
			// The stored mission matches the window's title, limit and image name, each followed
			// by ';'.
			Assert.Equal("Defeat 5 enemies;5;5;", PlayerPrefs.GetString("curmission"));
			Assert.Equal(0, BCHomeArea.letstoevent);
			Assert.False(At("home").gameObject.activeSelf);
			Assert.True(At("gamecanvas/ingame").gameObject.activeSelf);
			Assert.Empty(Engine.Errors);
		}
	}
}
