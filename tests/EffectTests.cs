/*
 * Runs level_2 frame by frame to check effects. The start fader fades and removes itself, a
 * spinner turns, and the goodguy's eyes blink by holding a texture offset and then changing it. It
 * also checks that a detonation spawns an explosion, a death sound and a water splash, and that
 * each removes itself.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests
{
	[Fact]
	public void EffectsAnimateAndRemoveThemselves()
	{
		Play.Level(2);
		var fader = Play.Find("StartFader");
		// Halfway through the fade the alpha is near 0.5; by 1.3 s the fader object is gone.
		Play.Wait(0.5f);
		Assert.InRange(fader.GetComponent<Renderer>().material.color.a, 0.4f, 0.6f);
		Play.Wait(0.7f);
		Assert.False(fader);
		Assert.Equal(20f * Time.timeSinceLevelLoad, Play.Find("Spinner").transform.rotation.eulerAngles.y, 1f);

		var eyes = Play.Find("GoodguyEyes").GetComponent<Renderer>().material;
		var offsets = new List<Vector2>();
		// Records the eye texture offset on each of 360 frames of 1/60 s, covering 6 seconds.
		for (int i = 0; i < 6 * 60; i++)
		{
			Engine.Frame(1f / 60f);
			offsets.Add(eyes.mainTextureOffset);
		}
		// still counts consecutive frames with an unchanged offset; longestStill keeps the longest
		// such run.
		int longestStill = 0, still = 0;
		for (int i = 1; i < offsets.Count; i++)
			longestStill = System.Math.Max(longestStill, still = offsets[i].Equals(offsets[i - 1]) ? still + 1 : 0);
		// The longest pause must be 114 to 300 frames, about 1.9 to 5 seconds, and more than four
		// distinct offsets must appear.
		Assert.InRange(longestStill, 2 * 60 - 6, 5 * 60);
		Assert.True(offsets.Distinct().Count() > 4);

		Play.PlaceBomb(4.8f, 2.5f);
		Play.Detonate();
		Play.Wait(0.3f);
		Assert.NotNull(Play.Find("Explosion(Clone)"));
		var death = Play.Find("DeathSfx(Clone)");
		Assert.True(death.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("death", death.GetComponent<AudioSource>().clip.name);
		GameObject splash = null;
		var frames = new HashSet<Vector2>();
		// The splash appears some time after the blast, so it is looked up each frame until found,
		// and its offsets are gathered to show it animates.
		for (int i = 0; i < 3 * 60; i++)
		{
			Engine.Frame(1f / 60f);
			splash ??= Play.Find("WaterSplash(Clone)");
			if (splash)
				frames.Add(splash.GetComponent<Renderer>().material.mainTextureOffset);
		}
		Assert.False(death);
		Assert.NotNull(splash);
		Assert.True(frames.Count > 2);
		Assert.False(splash);
	}
}
