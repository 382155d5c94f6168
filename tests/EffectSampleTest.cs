/*
 * Each test starts on the sample scene, then clicks screen points, presses arrow keys and advances
 * time through host commands, finding the clones by their scene path.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The effects sample, scene "sample": taps spawn effects, the boxes stop the camera and hide the background.</summary>
	public class EffectSampleTest : GameTest
	{
		public EffectSampleTest() { host.Execute("scene sample"); }

		[Fact]
		public void ATapSpawnsTheChosenEffectAboveTheHitAndArrowsSwitchIt()
		{
			// 640, 360 is the centre of the stub's fixed 1280 by 720 screen.
			host.Execute("click 640 360");
			Transform flame = At("flame(Clone)");
			// Only x and y are compared, so the clone's depth is not checked.
			Assert.Equal(new Vector3(0, 5), new Vector3(flame.position.x, flame.position.y));
			Assert.Equal("flame", At<GUIText>("sample/name").text);

			host.Execute("key LeftArrow");
			// Switching effects removes the clone already placed.
			Assert.Null(At("flame(Clone)"));
			Assert.Equal("burst", At<GUIText>("sample/name").text);
			host.Execute("click 640 360");
			Assert.Equal(4f, At("burst(Clone)").position.y, 3);
			host.Execute("key RightArrow");
			Assert.Equal("flame", At<GUIText>("sample/name").text);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void ALoopedEffectStopsWithItsChildrenAndItsMoverAfterItsDurationAndOneShotsRemoveThemselves()
		{
			host.Execute("click 640 360");
			host.Execute("tick 3");
			// The clone outlives its mover: after 3 seconds the mover is disabled but can still be
			// found.
			Assert.False(At<CFX_Demo_Translate>("flame(Clone)").enabled);

			host.Execute("key RightArrow");
			host.Execute("click 640 360");
			ParticleSystem smoke = At<ParticleSystem>("smoke(Clone)");
			Assert.True(smoke.isPlaying);
			host.Execute("tick 1.5");
			Assert.False(smoke.isPlaying);
			Assert.False(At<ParticleSystem>("smoke(Clone)/puff").isPlaying);

			host.Execute("key RightArrow");
			host.Execute("click 640 360");
			Assert.NotNull(At("spark(Clone)"));
			host.Execute("tick 1");
			// One second is enough for the one-shot spark to destroy itself.
			Assert.Null(At("spark(Clone)"));
		}

		[Fact]
		public void TappingTheBoxesPausesTheCameraAndTogglesTheBackground()
		{
			// 140 and 1140 hit the left and right boxes; the second round of taps turns both back.
			host.Execute("click 140 360");
			Assert.Equal(0f, At<Animator>("camera").speed);
			host.Execute("click 1140 360");
			Assert.False(At("bg").gameObject.activeSelf);
			host.Execute("click 140 360");
			host.Execute("click 1140 360");
			Assert.Equal(1f, At<Animator>("camera").speed);
			Assert.True(At("bg").gameObject.activeSelf);
		}
	}
}
