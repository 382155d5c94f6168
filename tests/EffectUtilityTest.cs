/*
 * Each test loads the sample scene and checks one small script by what it leaves behind: labels,
 * scales, animator states and icon rows.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The small utilities of the sample scene: frame counter, width fitting, the mission area tap, icon rows.</summary>
	public class EffectUtilityTest : GameTest
	{
		[Fact]
		public void TheFrameCounterShowsTheFramesOfTheLastSecond()
		{
			host.Execute("scene sample");
			host.Execute("tick 1.5");
			// After 1.5 seconds exactly one label is drawn, holding 31.
			Assert.Equal(new[] { "31" }, GUI.labels);
		}

		[Fact]
		public void TheTitleKeepsItsShareOfTheScreenWidth()
		{
			host.Execute("scene sample");
			host.Execute("tick 1");
			Assert.Equal(0.8f, At("ui/title").localScale.x, 3);
		}

		[Fact]
		public void TheAndroidExampleWarnsOffAndroid()
		{
			TextWriter err = Console.Error;
			StringWriter warnings = new StringWriter();
			// Debug.LogWarning writes to standard error, so the warning is captured by swapping
			// Console.Error for a StringWriter, which finally restores even if loading throws.
			Console.SetError(warnings);
			try { host.Execute("scene sample"); }
			finally { Console.SetError(err); }
			Assert.Contains("only work on Real Android Device", warnings.ToString());
		}

		[Fact]
		public void ATapOnTheAreaPressesTheMissionAndPlaysItsSound()
		{
			host.Execute("scene sample");
			host.Execute("click 640 360");
			// A centre tap misses the area, leaving the animator state empty.
			Assert.Equal("", At<Animator>("ui/mission").state);
			host.Execute("click 940 60");
			Assert.Equal("pressed", At<Animator>("ui/mission").state);
			Assert.True(At<AudioSource>("ui/mission").isPlaying);
		}

		[Fact]
		public void IconRowsAreLaidOutAtOnceOrRevealedFrameByFrame()
		{
			host.Execute("scene sample");
			host.Execute("send ui/roos SetRooCount 3,45");
			Transform roos = At("ui/roos");
			Assert.Equal(4, roos.childCount);
			Assert.Equal(56f, roos.GetChild(3).localPosition.x);
			Assert.Equal(new Vector2(224, 64), ((RectTransform)roos).sizeDelta);
			Assert.Equal(45f, roos.localEulerAngles.z, 3);

			host.Execute("send ui/goroos SetGoRoos 2,0");
			RectTransform go = (RectTransform)At("ui/goroos");
			Assert.Equal(3, go.childCount);
			// Right after the call the row is only partly revealed; one second later it has grown
			// to its full 116.
			Assert.True(go.sizeDelta.x < 112);
			host.Execute("tick 1");
			Assert.Equal(116f, go.sizeDelta.x);
			Assert.Empty(Engine.Errors);
		}
	}
}
