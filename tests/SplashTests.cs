/*
 * Drives the Splash scene through Host commands, checking its picture inset, a timed switch to
 * MainMenu between 2.9 and 3.1 seconds, and that clicks skip it only after one second.
 */
using UnityEngine;
using Xunit;

public class SplashTests {
	[Fact]
	public void FitsThePictureAndLoadsMainMenuAfterWaitTime() {
		Host.Reset();
		Host.Run("load Splash", "wait 0.1");
		Rect inset = Host.Find<GUITexture>("Splash").pixelInset;
		Assert.Equal(new[] { 40f, 180f, 240f, 120f }, new[] { inset.x, inset.y, inset.width, inset.height });
		Host.Run("wait 2.8");
		Assert.Equal("Splash", Host.Scene);
		Host.Run("wait 0.2");
		Assert.Equal("MainMenu", Host.Scene);
	}

	[Fact]
	public void AClickSkipsOnlyAfterOneSecond() {
		Host.Reset();
		Host.Run("load Splash", "wait 0.5", "click Splash");
		Assert.Equal("Splash", Host.Scene);
		// Elapsed time is now 1.1 seconds, so this click must skip.
		Host.Run("wait 0.6", "click Splash");
		Assert.Equal("MainMenu", Host.Scene);
	}
}
