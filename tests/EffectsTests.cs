/*
 * Drives the helicopter, voice-line, sniper-mode, turret, gun-sway and relay scripts through the
 * host's engine clock and checks their timing and side effects. Each test builds objects with
 * Make, fills their public references with Fill, then advances time with Step, Run or RunUntil. It
 * then reads back positions, enabled states, played clips and static flags shared between the
 * game's scripts, such as SniperScript.aimtrue or HeliAI.heliEnemiesJumpOut.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Helicopter, voice lines, sniper mode triggers, gun sway and the damage relay.</summary>
public class EffectsTests : Host
{
	/// <summary>
	/// Both sound settings are tried, and the engine clip must be counted once on arrival only when
	/// "Sound Status" is "True". Each switch is bracketed by a 0.04 s window: at 0.48 s the arrival
	/// is still off and at 0.52 s it is on.
	/// </summary>
	[Theory]
	[InlineData("False", false)]
	[InlineData("True", true)]
	public void TheHelicopterArrivesAt05SecondsAndDepartsAt10(string soundStatus, bool engineSound)
	{
		PlayerPrefs.SetString("Sound Status", soundStatus);
		var heli = Make("heli");
		heli.AddComponent<AudioSource>();
		var arrival = Fill(heli.AddComponent<HeliAI2>());
		var departure = Fill(heli.AddComponent<HeliAIReturn2>());
		// Both flight scripts start disabled, so any change to their enabled state can only come
		// from HeliScriptInvoke.
		arrival.enabled = departure.enabled = false;
		var invoke = Fill(heli.AddComponent<HeliScriptInvoke>());
		invoke.HeliIntelliganci = arrival;
		invoke.DepartingScript = departure;
		Engine.Run(0.48f);
		Assert.False(arrival.enabled);
		Engine.Run(0.04f);
		Assert.True(arrival.enabled);
		Assert.Equal(engineSound ? 1 : 0, Played(heli.audio, invoke.enemyHeliAudio));
		// This brings the clock to 9.98 s, just before departure; the next 0.04 s carries it to
		// 10.02 s, where departure must be on and arrival off again.
		Engine.Run(9.46f);
		Assert.False(departure.enabled);
		Engine.Run(0.04f);
		Assert.True(departure.enabled && !arrival.enabled);
	}

	[Fact]
	public void HeliAIFliesBelowItsTargetShowsTheRopeAndFlagsDepartureThenJumpOut()
	{
		var heli = Fill(Make("heli", 0, -10).AddComponent<HeliAI>());
		heli.maxMovementSpeed = 20;
		heli.verticalDistance = 3;
		heli.target.position = new Vector3(0, 10, 0);
		// The rope starts hidden. The heli then climbs toward the point verticalDistance (3) below
		// its target at y 10, that is (0, 7, 0), and shows the rope once it is there.
		Engine.Step();
		Assert.False(heli.rope.activeSelf);
		Engine.Run(1);
		Assert.True(heli.transform.position.y > 0);
		Assert.True(Engine.RunUntil(() => heli.rope.activeSelf, 8));
		// The tolerance of 0.007 means HeliAI settles on the hover point itself. HeliAI2 in the
		// next test is held only to within 0.5.
		Assert.True(Vector3.Distance(heli.transform.position, new Vector3(0, 7, 0)) < 0.007f);
		Assert.True(Engine.RunUntil(() => HeliAIReturn.heliDepart, 10));
		// The departure flag must rise in a frame close to 10 s. heliEnemiesJumpOut must still be
		// false then and become true within about 1.1 s after it.
		Assert.InRange(Time.time, 9.99, 10.03);
		Assert.False(HeliAI.heliEnemiesJumpOut);
		Assert.True(Engine.RunUntil(() => HeliAI.heliEnemiesJumpOut, 1.1f));
	}

	[Fact]
	public void HeliAIHoversVerticalDistanceBelowItsTarget()
	{
		var heli = Fill(Make("heli").AddComponent<HeliAI2>());
		heli.maxMovementSpeed = 20;
		heli.verticalDistance = 3;
		heli.target.position = new Vector3(0, 10, 0);
		Engine.Run(8);
		Assert.True(Vector3.Distance(heli.transform.position, new Vector3(0, 7, 0)) < 0.5f);
	}

	[Theory]
	[InlineData(typeof(HeliAIReturn))]
	[InlineData(typeof(HeliAIReturn2))]
	public void TheDepartureFliesAboveItsTargetAndClearsTheJumpOutFlags(System.Type script)
	{
		var heli = Make("heli");
		var departure = Fill(heli.AddComponent(script));
		// The fields are reached by name through reflection, so one test body serves both
		// departure scripts.
		var target = (Transform)script.GetField("target").GetValue(departure);
		target.position = new Vector3(0, 0, 10);
		script.GetField("verticalDistance").SetValue(departure, 5f);
		script.GetField("maxMovementSpeed").SetValue(departure, 20f);
		HeliAI.heliEnemiesJumpOut = HeliAI2.heliEnemiesJumpOut = HeliScriptInvoke.shouldInstantiateHeliEnemy = true;
		Engine.Step();
		// On its first frame each departure script clears its own helicopter's jump-out flag.
		// HeliAIReturn leaves shouldInstantiateHeliEnemy set, while HeliAIReturn2 clears it.
		Assert.False(script == typeof(HeliAIReturn) ? HeliAI.heliEnemiesJumpOut : HeliAI2.heliEnemiesJumpOut);
		Assert.Equal(script == typeof(HeliAIReturn), HeliScriptInvoke.shouldInstantiateHeliEnemy);
		Engine.Run(8);
		// After 8 s the heli must hover verticalDistance (5) above its target at (0, 0, 10), so it
		// ends near (0, 5, 10).
		Assert.True(Vector3.Distance(heli.transform.position, new Vector3(0, 5, 10)) < 0.5f);
	}

	[Theory]
	[InlineData(typeof(HeliMainWing), "topfan")]
	[InlineData(typeof(HeliMainWing1), "topfan")]
	[InlineData(typeof(HeliBackWingSpin), "backFan")]
	[InlineData(typeof(HeliBackWingSpin1), "backFan")]
	public void TheRotorsSpin(System.Type script, string fanField)
	{
		var rotor = Fill(Make("heli").AddComponent(script));
		var fan = ((GameObject)script.GetField(fanField).GetValue(rotor)).transform;
		Engine.Step();
		var turned = fan.rotation;
		Engine.Step();
		// Two successive frames must leave different angles, so the rotor turns every frame rather
		// than once.
		Assert.NotEqual(turned.eulerAngles, fan.rotation.eulerAngles);
	}

	/// <summary>Runs the voice-line script for that long and tells when each of its clips first played.</summary>
	static Dictionary<string, double> Timeline(MonoBehaviour voices, float seconds)
	{
		// Records the scaled time at which each clip first played, keyed by clip name, and the
		// first time SniperScript.aimtrue reads true under the key "aim". The predicate always
		// returns false, so RunUntil spends the whole span.
		var first = new Dictionary<string, double>();
		Engine.RunUntil(() =>
		{
			foreach (var clip in voices.audio.played) if (!first.ContainsKey(clip.name)) first[clip.name] = Time.time;
			if (SniperScript.aimtrue && !first.ContainsKey("aim")) first["aim"] = Time.time;
			return false;
		}, seconds);
		return first;
	}

	static MonoBehaviour Voices(System.Type script)
	{
		var speaker = Make("voices");
		speaker.AddComponent<AudioSource>();
		return Fill(speaker.AddComponent(script) as MonoBehaviour);
	}

	[Theory]
	[InlineData(typeof(soundManager), 2.5, 8.7, 15.4, 18.4)]
	[InlineData(typeof(soundManager1), 2.2, 5.2, 8.0, 11.7)]
	[InlineData(typeof(soundManager2), 2.5, 6.0, -1, 9.5)]
	[InlineData(typeof(soundManager3), 2.5, 6.5, -1, 9.0)]
	public void TheVoiceLinesPlayInOrderThenUnlockAiming(System.Type script, double line1, double line2, double line3, double aim)
	{
		var voices = Voices(script);
		// aimtrue is raised before the first frame. An "aim" entry at, say, 18.4 s for
		// soundManager can only appear if the script clears the flag on starting and raises it
		// again after its last line.
		SniperScript.aimtrue = true;
		Engine.Step();
		var heard = Timeline(voices, 20);
		var expected = new Dictionary<string, double> { ["startSound"] = line1, ["startSound1"] = line2, ["aim"] = aim };
		// A negative third time marks a script with only two lines, so no startSound2 key is
		// expected for it.
		if (line3 > 0) expected["startSound2"] = line3;
		// Keys are compared in sorted order, so a missing or extra clip fails before any timing is
		// checked. Each time may then be off by at most 0.1 s.
		Assert.Equal(expected.Keys.OrderBy(k => k), heard.Keys.OrderBy(k => k));
		foreach (var line in expected) Assert.InRange(heard[line.Key], line.Value - 0.1, line.Value + 0.1);
		if (voices is soundManager first) Assert.True(first.spotlight.activeSelf);
	}

	[Theory]
	[InlineData(typeof(soundManager1), typeof(smoke), "track", "track")]
	[InlineData(typeof(soundManager1), typeof(Spotter1), "sound", "track1")]
	[InlineData(typeof(soundManager2), typeof(Spotter2), "track", "track")]
	[InlineData(typeof(soundManager2), typeof(Spotter2), "track1", "track1")]
	[InlineData(typeof(soundManager3), typeof(enemylength), "track", "track")]
	[InlineData(typeof(soundManager3), typeof(Spotter2), "track1", "track1")]
	public void EachAlertPlaysOncePerRaise(System.Type script, System.Type owner, string flag, string clipField)
	{
		var voices = Voices(script);
		var clip = (AudioClip)script.GetField(clipField).GetValue(voices);
		Engine.Step();
		// A null target works for SetValue here because these flags are static fields.
		owner.GetField(flag).SetValue(null, true);
		Engine.Run(1);
		Assert.Equal(1, Played(voices.audio, clip));
		Assert.False((bool)owner.GetField(flag).GetValue(null));
	}

	[Fact]
	public void TheSearchLightTurnsSniperModeOnWhileItsTargetIsInRange()
	{
		var light = Make("searchlight");
		light.AddComponent<Light>().range = 10;
		var search = Fill(light.AddComponent<sreachRange>());
		search.target.position = new Vector3(0, 0, 11);
		// The light's range is 10. A target at distance 11 leaves SniperScript.counter at 0, and
		// one at exactly 10 sets it to 1 on the next frame, so the edge of the range counts as in
		// range.
		Engine.Run(0.1f);
		Assert.Equal(0, SniperScript.counter);
		search.target.position = new Vector3(0, 0, 10);
		Engine.Step();
		Assert.Equal(1, SniperScript.counter);
	}

	[Fact]
	public void SmokeFreesTheTowersAndRaisesItsTrackOnceTheAttackStarts()
	{
		var fire = Fill(Make("smoke").AddComponent<smoke>());
		var towers = new[] { fire.tower, fire.tower1 };
		// Both towers are frozen first, so a release to None can only come from the smoke script.
		foreach (var tower in towers) tower.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		Engine.Step();
		Assert.False(fire.re.activeSelf || smoke.track);
		SniperScript.attack = true;
		Engine.Step();
		Assert.True(fire.re.activeSelf && smoke.track);
		Assert.All(towers, t => Assert.Equal(RigidbodyConstraints.None, t.rigidbody.constraints));
		// Clearing track by hand while attack stays true, then stepping, shows the script raises
		// the flag once and not on every frame.
		smoke.track = false;
		Engine.Step();
		Assert.False(smoke.track);
	}

	[Fact]
	public void TheTurretEasesTowardMaxSpeedAndTurns()
	{
		var turret = Make("turret").AddComponent<spinningTurret>();
		Engine.Step();
		// maxSpeed is raised only after the first frame. At 1 s speed must be at least 1 and still
		// at least 1 below its value at 6 s, which must lie between 90 and 100, so the speed eases
		// toward the maximum.
		spinningTurret.maxSpeed = 100;
		Engine.Run(1);
		float early = spinningTurret.speed;
		Engine.Run(5);
		Assert.InRange(early, 1, spinningTurret.speed - 1);
		Assert.InRange(spinningTurret.speed, 90, 100);
		var heading = turret.transform.eulerAngles.y;
		Engine.Step();
		// The heading change over one frame is taken modulo 360 so that a wrap past 0 still gives
		// a small positive value. It must be 1.5 to 2.1 degrees.
		Assert.InRange((turret.transform.eulerAngles.y - heading + 360) % 360, 1.5, 2.1);
	}

	[Fact]
	public void TheGunSwaysWithTheAccelerometerAndTheMouseWithinMaxAmount()
	{
		var tilt = Make("gun", 1, 0).AddComponent<GunTilte>();
		var aim = Make("sight", -1, 0).AddComponent<ad>();
		Engine.Step();
		Engine.SetAcceleration(new Vector3(5, 0.5f, 0));
		Engine.SetAxis("Mouse X", 5);
		Engine.SetAxis("Mouse Y", -0.5f);
		Engine.Run(4);
		// The gun starts at x 1 and the sight at x -1. After 4 s of tilt and mouse input they end
		// at 1.03 and -1.03, both 0.01 up, so the sway mirrors between the two and stops at its
		// maximum amount rather than growing with input.
		Assert.True(tilt.transform.localPosition == new Vector3(1.03f, 0.01f, 0));
		Assert.True(aim.transform.localPosition == new Vector3(-1.03f, 0.01f, 0));
	}

	/// <summary>
	/// Counts calls to a private Action method, which can only be reached by name.
	/// </summary>
	class Receiver : MonoBehaviour
	{
		public int actions;
		void Action() { actions++; }
	}

	[Fact]
	public void ApplyDamageReachesActionOnGO()
	{
		var relay = Make("relay").AddComponent<Activate>();
		relay.GO = Make("door");
		var door = relay.GO.AddComponent<Receiver>();
		relay.gameObject.SendMessage("ApplyDamage");
		Assert.Equal(1, door.actions);
		relay.GO = Make("wall");
		// Once GO points at another object, a direct ApplyDamage call must reach only that object,
		// so the first door's count stays at 1.
		relay.ApplyDamage();
		Assert.Equal(1, door.actions);
	}
}
