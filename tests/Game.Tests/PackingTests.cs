/*
 * Checks the packer SP_Guillotine and the helpers in SP_Helper without any scene: placement order
 * and coordinates, refusal of sets that do not fit, float zero and division rules, suffix matching
 * and deferred destruction. Neither class derives from GameTest, so no game is started, and the
 * destroy test resets the host itself.
 */
using System.Collections.Generic;
using Xunit;

public class PackingTests
{
	[Fact]
	public void PacksLargestFirstIntoGuillotineSplits()
	{
		var rects = new List<SP_Rect> { new SP_Rect(30, 20), new SP_Rect(50, 50), new SP_Rect(70, 30) };
		Assert.True(new SP_Guillotine(100, 80).Pack(rects));
		// Sorted by longest side: 70x30 at the corner, 50x50 below it, 30x20 in the strip at the right.
		Assert.Equal(new[] { 70, 50, 30 }, rects.ConvertAll(r => r.Width));
		Assert.Equal((0, 0), (rects[0].X, rects[0].Y));
		Assert.Equal((0, 30), (rects[1].X, rects[1].Y));
		Assert.Equal((70, 0), (rects[2].X, rects[2].Y));
	}

	[Fact]
	public void RefusesWhatDoesNotFit()
	{
		// 60x60 and 60x30 cover only 5400 of 8000 units, yet after the square the leftover strips
		// are 40 wide or 20 tall, and neither takes a 60x30 as given. An 11-wide rect can never
		// fit a 10-wide bin.
		Assert.False(new SP_Guillotine(100, 80).Pack(new List<SP_Rect> { new SP_Rect(60, 60), new SP_Rect(60, 30) }));
		Assert.False(new SP_Guillotine(10, 10).Pack(new List<SP_Rect> { new SP_Rect(11, 1) }));
	}
}

public class HelperTests
{
	[Fact]
	public void ZeroDivideAndEndsWith()
	{
		Assert.True(SP_Helper.Zero(-0f));
		Assert.False(SP_Helper.Zero(0.001f));
		Assert.Equal(2.5f, SP_Helper.Divide(5, 2));
		// Dividing by zero gives 0 rather than infinity, and Zero treats negative zero as zero but
		// not 0.001.
		Assert.Equal(0f, SP_Helper.Divide(5, 0));
		Assert.True(SP_Helper.EndsWith("sprite.png", ".png"));
		// An empty suffix matches any string, and a suffix longer than the string never matches.
		Assert.True(SP_Helper.EndsWith("abc", ""));
		Assert.False(SP_Helper.EndsWith("png", ".png"));
		Assert.False(SP_Helper.EndsWith("sprite.jpg", ".png"));
	}

	[Fact]
	public void SafeDestroyWaitsForTheEndOfTheFrame()
	{
		UnityEngine.Host.Reset();
		UnityEngine.GameObject go = new UnityEngine.GameObject("atlas");
		// The object stays findable until the host runs a frame, and it is gone afterwards.
		SP_Helper.SafeDestroy(go);
		Assert.NotNull(UnityEngine.GameObject.Find("atlas"));
		UnityEngine.Host.Frame();
		Assert.Null(UnityEngine.GameObject.Find("atlas"));
	}
}
