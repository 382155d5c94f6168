/*
 * Loads main with no seeded PlayerPrefs and checks the start by itself: today's goals saved, event
 * limits published, payment manager initialised and empty token badge hidden.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class HomeStartTest : GameTest
	{
		[Fact]
		public void LoadingMainSavesTodaysGoalsPublishesTheEventAndHidesTheEmptyTokenBadge()
		{
			host.LoadMain();
			host.Execute("tick 1");

			var goals = XDocument.Load(System.IO.Path.Combine(AppContext.BaseDirectory, "Resources/daily/goals0.xml")).Root.Elements().ToList();
			// Three goals start at DayOfYear % 7 * 3, e.g. day 100 gives 100 % 7 = 2, goals 6 to
			// 8, each field followed by ';'.
			int first = DateTime.Now.DayOfYear % 7 * 3;
			string expected = string.Concat(goals.Skip(first).Take(3).Select(g => string.Concat(g.Elements().Select(e => e.Value + ";"))));
			Assert.Equal(expected, PlayerPrefs.GetString("willsave"));
			Assert.Equal(new[] { 1000, 5000, 10000, 25000 }, iEventsManager.elimits);
			Assert.False(At("home/downbar/token").gameObject.activeSelf);
			Assert.True(iPaymnetManager.isInited);
		}
	}
}
