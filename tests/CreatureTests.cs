/*
 * Drives level_2 through the shared Play helpers and checks creature behaviour from the outside.
 * The tests check patrol and turn-around, fixed depths, a breathing face scale, a rotating stand
 * and a shadow offset. They also check that a nearby detonation alarms and wakes creatures, and
 * that the box's material depends on the random seed. The box must also be removed once it leaves
 * the level.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CreatureTests
{
	[Fact]
	public void CreaturesPatrolFloatBreatheAndStandStill()
	{
		// Level clears prefs, loads level_2 and runs 0.1 s, so every later Wait adds to that.
		Play.Level(2);
		var patroller = Play.Find("Patroller").transform;
		var gas = Play.Find("GasMonster").transform;
		var crate = Play.Find("TntCrate").transform;
		var face = Play.Find("BadguyFace").transform;
		var stand = Play.Find("RotatorStand").transform;
		float faceDepth = face.localScale.z;
		// After 0.6 s the patroller has walked left past -1.5; 0.8 s later it has flipped its x
		// scale and then moves right again.
		Play.Wait(0.6f);
		Assert.True(patroller.position.x < -1.5f);
		Play.Wait(0.8f);
		float turned = patroller.position.x;
		Assert.True(patroller.localScale.x < 0f);
		Play.Wait(0.2f);
		Assert.True(patroller.position.x > turned);
		Assert.Equal(-1.6f, gas.position.z, 3);
		Assert.Equal(-0.4f, crate.position.z, 3);
		Assert.NotEqual(faceDepth, face.localScale.z);
		// The stand should turn 90 degrees per second of level time, so at about 1.6 s the yaw is
		// about 144, within 9 degrees.
		Assert.Equal(90f * Time.timeSinceLevelLoad, stand.rotation.eulerAngles.y, 0.1f * 90f);
		var badguy = Play.Find("Badguy").transform.position;
		var shadow = Play.Find("BadguyShadow").transform.position;
		// Comparing the printed vectors lets the shadow match the badguy plus (0, 0.5, 1.2) to the
		// printed precision.
		Assert.Equal((badguy + new Vector3(0f, 0.5f, 1.2f)).ToString(), shadow.ToString());
	}

	[Fact]
	public void HitCreaturesWakeAndLookAlarmed()
	{
		Play.Level(2);
		Assert.Equal("calm", Play.Find("Badguy").GetComponent<Renderer>().material.mainTexture.name);
		Assert.True(Play.Find("BigMouthSleep").GetComponent<Renderer>().enabled);
		// The bomb lands at (-0.5, 0), so after detonation BigMouth must have been pushed right
		// past x = -0.45.
		Play.PlaceBomb(-0.5f, 0f);
		Play.Detonate();
		Play.Wait(0.05f);
		Assert.Equal("alarmed", Play.Find("Badguy").GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal("alarmed", Play.Find("BadguyFace").GetComponent<Renderer>().material.mainTexture.name);
		Assert.False(Play.Find("BigMouthSleep").GetComponent<Renderer>().enabled);
		Assert.True(Play.Find("BigMouth").transform.position.x > -0.5f + 0.05f);
	}

	[Fact]
	public void BoxesGetARandomMaterialAndGoWhenTheyLeaveTheLevel()
	{
		Play.Level(2);
		var seen = new HashSet<string>();
		// Each seed reloads level_2 with a new random state; across seeds 0 to 9 both box
		// materials must appear.
		for (int seed = 0; seed < 10; seed++)
		{
			UnityEngine.Random.InitState(seed);
			Engine.LoadScene("level_2");
			seen.Add(Play.Find("Box").GetComponent<Renderer>().material.name);
		}
		Assert.Equal(new HashSet<string> { "wood", "metal" }, seen);
		var box = Play.Find("Box");
		// x = 10.5 is outside the level, so within 0.05 s the box should be destroyed.
		box.transform.position = new Vector3(10.5f, 1f, 0f);
		Play.Wait(0.05f);
		Assert.False(box);
	}
}
