/*
 * Builds each level's companion script, the attackers it enables and their patrolEnemy1 pets, then
 * runs the Engine for simulated seconds. Tests check stage progress, health, game over, passing
 * and the PlayerPrefs each level writes. Level1 uses the scene that Level1.Build creates. Level2,
 * Level3 and Level5 wire their scripts' fields by hand, pairing each attacker with the pet on the
 * same body. Mission puts each level's own statics for health and game over behind delegates, so
 * one theory body serves every level. Shoot plays the player by setting each attacker's
 * enemyHealth to 0 one second after it is enabled.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The level 1, 2, 3 and 5 missions, played on the stand-in.</summary>
public class MissionTests : Host
{
	/// <summary>A built mission: its companion, the attackers its stops enable in order, and its health.</summary>
	class Mission
	{
		public MonoBehaviour companion;
		public Behaviour[] attackers;
		/// <summary>
		/// The levels keep health in different statics. Level 3 uses the int Spotter2.enemyHealth,
		/// so its setHealth truncates the value.
		/// </summary>
		public Func<float> health;
		public Action<float> setHealth;
		public Func<bool> gameOver;
		/// <summary>
		/// This texture is drawn once per health-bar segment, and the segments are counted by
		/// matching it.
		/// </summary>
		public Texture bar;
		/// <summary>
		/// The stage is the companion's private counter, read by reflection, so the lookup fails if
		/// that field is renamed.
		/// </summary>
		public int Stage { get { return Private<int>(companion, "counter"); } }
	}

	/// <summary>Sets the companion's speed and its target, target2 ... fields to stops 10 units apart.</summary>
	static void Route(MonoBehaviour companion, int stops)
	{
		// The value is a float because FieldInfo.SetValue throws when a boxed int is given to a
		// float field.
		companion.GetType().GetField("speed").SetValue(companion, 6f);
		// The first stop goes in "target", not "target1". Stop i sits at x = i % 2 * 5 and z = 10
		// * i, so stop 3 is at (5, 0, 30).
		for (int i = 1; i <= stops; i++)
			companion.GetType().GetField(i == 1 ? "target" : "target" + i).SetValue(companion, Make("target" + i, i % 2 * 5, 10 * i).transform);
	}

	/// <summary>A soldier beside each stop, named terror1, terror2 ..., with a disabled attacker and a patrolEnemy1 pet.</summary>
	static (T[] attackers, patrolEnemy1[] pets) Squad<T>(int count) where T : MonoBehaviour
	{
		// Each body sits at x 20 beside the stop with the same z.
		var bodies = Enumerable.Range(1, count).Select(i => Body("terror" + i, 20, 10 * i)).ToArray();
		// The attackers start disabled so that only the companion's stages turn them on. Each pet
		// shares its attacker's body.
		return (bodies.Select(b => Soldier<T>(b, false)).ToArray(), bodies.Select(Pet).ToArray());
	}

	static Mission Level1()
	{
		// Loading the registered level runs Level1.Build, which fills the spotter and guards read
		// next.
		Engine.RegisterLevel(global::Level1.Index, "LEVEL1FINAL", global::Level1.Build);
		Engine.LoadLevel(global::Level1.Index);
		var spotter = global::Level1.spotter;
		return new Mission { companion = spotter, attackers = global::Level1.guards, bar = spotter.clockFG,
			health = () => Spotter.playerHealth, setHealth = h => Spotter.playerHealth = h, gameOver = () => Spotter.isGameOver };
	}

	static Mission Level2()
	{
		Engine.LoadLevel(4);
		Eny();
		var spotter = Body("spotter1").AddComponent<Spotter1>();
		Route(spotter, 7);
		var (attackers, pets) = Squad<patrolEnemy>(6);
		// The first attacker fills only enemyL1. Each later attacker also fills a PatrolN field.
		spotter.enemyL1 = attackers[0]; spotter.enemyL1_pet = pets[0];
		spotter.enemyLl1 = spotter.Patrol2 = attackers[1]; spotter.enemyL2_pet = pets[1];
		spotter.enemy22 = spotter.Patrol3 = attackers[2]; spotter.enemy3_pet = pets[2];
		spotter.enemy33 = spotter.Patrol4 = attackers[3]; spotter.enemy4_pet = pets[3];
		spotter.enemy4 = spotter.Patrol5 = attackers[4]; spotter.enemy5_pet = pets[4];
		spotter.enemy5 = spotter.Patrol6 = attackers[5]; spotter.enemy6_pet = pets[5];
		// Fill does not create renderers, so rend is added by hand before Fill runs.
		spotter.rend = spotter.gameObject.AddComponent<Renderer>();
		// Fill runs after the wiring, so it only fills the fields still left null.
		Fill(spotter);
		return new Mission { companion = spotter, attackers = attackers, bar = spotter.clockFG,
			health = () => Spotter1.playerHealth, setHealth = h => Spotter1.playerHealth = h, gameOver = () => Spotter1.isGameOver };
	}

	static spotterActivation activation;
	static lookk heliView;

	static Mission Level3()
	{
		Engine.LoadLevel(5);
		Eny();
		activation = Make("activation").AddComponent<spotterActivation>();
		// The spot starts inactive so the test can see activation turn it on.
		activation.spot = Make("spot", 0, 0, false);
		Fill(activation);
		var body = Body("spotter2");
		var spotter = body.AddComponent<Spotter2>();
		activation.spotter = spotter;
		Route(spotter, 8);
		var (attackers, pets) = Squad<patrolEnemy>(6);
		spotter.Attack_1_Eny = attackers[0]; spotter.Attack_2_Eny = attackers[1]; spotter.Attack_3_Eny = attackers[2];
		spotter.Attack_4_Eny = attackers[3]; spotter.Attack_5_Eny = attackers[4]; spotter.Attack_6_Eny = attackers[5];
		spotter.Petrol1_Eny = pets[0]; spotter.Petrol2_Eny = pets[1]; spotter.Petrol3_Eny = pets[2];
		spotter.Petrol4_Eny = pets[3]; spotter.Petrol5_Eny = pets[4]; spotter.Petrol6_Eny = pets[5];
		// The terror transforms are the pets' bodies, which are also the attackers' bodies.
		spotter.terror1 = pets[0].transform; spotter.terror2 = pets[1].transform; spotter.terror3 = pets[2].transform;
		spotter.terror4 = pets[3].transform; spotter.terror5 = pets[4].transform; spotter.terror6 = pets[5].transform;
		spotter.Spotter_ply = body;
		// The ladder starts inactive. The level 3 test turns it on to let the climb begin.
		spotter.ladder = Make("ladder", 0, 70, false);
		// fps is the object that Fill gave activation at the line above.
		spotter.fps = activation.fps;
		Fill(spotter);
		heliView = Make("heli view").AddComponent<lookk>();
		heliView.spotter_ply = body;
		Fill(heliView);
		return new Mission { companion = spotter, attackers = attackers, bar = spotter.clockFG,
			health = () => Spotter2.enemyHealth, setHealth = h => Spotter2.enemyHealth = (int)h, gameOver = () => Spotter2.isGameOver };
	}

	static Mission Level5()
	{
		Engine.LoadLevel(7);
		Eny();
		var spotter = Body("spotter12").AddComponent<Spotter12>();
		Route(spotter, 8);
		var (attackers, pets) = Squad<patrolEnemy4>(7);
		spotter.terror1 = pets[0]; spotter.terror2 = pets[1]; spotter.terror3 = pets[2]; spotter.terror4 = pets[3];
		spotter.terror5 = pets[4]; spotter.terror6 = pets[5]; spotter.terror7 = pets[6];
		spotter.terror11 = attackers[0]; spotter.terror22 = attackers[1]; spotter.terror33 = attackers[2];
		spotter.terror44 = attackers[3]; spotter.terror55 = attackers[4]; spotter.terror66 = attackers[5]; spotter.terror77 = attackers[6];
		var heli = Make("heli");
		spotter.helitrue = heli.AddComponent<helimove3>();
		spotter.heliback = Fill(heli.AddComponent<HeliBackWingSpin>());
		spotter.heliMain = Fill(heli.AddComponent<HeliMainWing>());
		// The helicopter scripts start disabled so the test can see the mission's end enable them.
		spotter.helitrue.enabled = spotter.heliback.enabled = spotter.heliMain.enabled = false;
		spotter.rend = spotter.gameObject.AddComponent<Renderer>();
		Fill(spotter);
		return new Mission { companion = spotter, attackers = attackers, bar = spotter.clockFG,
			health = () => Spotter12.playerHealth, setHealth = h => Spotter12.playerHealth = h, gameOver = () => Spotter12.isGameOver };
	}

	static Mission Build(int level)
	{
		// Any level other than 1, 2 or 3 builds level 5.
		var mission = level == 1 ? Level1() : level == 2 ? Level2() : level == 3 ? Level3() : Level5();
		Engine.Step();
		// This waits up to 4 seconds, since level 3 enables its companion only between 3.4 and 3.6
		// seconds in. The next Step runs the first enabled frame.
		Engine.RunUntil(() => mission.companion.enabled, 4);
		Engine.Step();
		return mission;
	}

	[Fact]
	public void Level1PlaysThroughToLevel1Cleared()
	{
		Level1();
		global::Level1.Play(line => { });
		Assert.True(Spotter.pass);
		Assert.Equal(1, PlayerPrefs.GetInt("Level1Completed"));
		Assert.Equal("true", PlayerPrefs.GetString("level1cleared"));
		Assert.Equal(5, kills.count);
		// Health below its starting 1000 shows the guards' fire landed.
		Assert.True(Spotter.playerHealth < 1000);
		var spotter = global::Level1.spotter;
		Assert.True(spotter.cam5.activeSelf && !spotter.cam.activeSelf && !spotter.fps.activeSelf);
		Assert.All(new[] { spotter.indi, spotter.indi1, spotter.indi2, spotter.indi3, spotter.indi4 }, i => Assert.True(i.activeSelf));
		Assert.All(new[] { spotter.light1, spotter.light2, spotter.light3, spotter.light4, spotter.light5, spotter.cam1, spotter.cam4 },
			o => Assert.False(o.activeSelf));
	}

	[Fact]
	public void Level1sFirstGuardOpensFireThrough19SecondsAfterArrivalWithItsIndicator()
	{
		var spotter = Build(1).companion as Spotter;
		Assert.True(Engine.RunUntil(() => spotter.transform.position == spotter.target.position, 5));
		float arrival = Time.time;
		Assert.True(Engine.RunUntil(() => global::Level1.guards[0].enabled, 25));
		// The window allows one frame of slack after the 19 seconds.
		Assert.InRange(Time.time - arrival, 19, 19.1);
		Assert.True(spotter.indi.activeSelf);
		Assert.False(spotter.terror1.enabled);
	}

	[Fact]
	public void Level2PlaysThroughToLevel2Cleared()
	{
		var mission = Build(2);
		// Shoot allows up to 120 simulated seconds for the whole level.
		Assert.True(Shoot(() => Spotter1.pass, 120, mission.attackers));
		Assert.Equal("true", PlayerPrefs.GetString("level2cleared"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level2Completed"));
		Assert.False(((Spotter1)mission.companion).rend.enabled);
		Assert.True(Spotter1.sound);
		// Once cleared by hand, the flag stays false on the next frame, so it is not raised again
		// every frame.
		Spotter1.sound = false;
		Engine.Step();
		Assert.False(Spotter1.sound);
	}

	[Fact]
	public void Level3StartsLateClimbsTheLadderAndPasses()
	{
		var mission = Level3();
		var spotter = (Spotter2)mission.companion;
		Engine.Run(3.4f);
		Assert.False(spotter.enabled || activation.spot.activeSelf);
		Engine.Run(0.2f);
		Assert.True(spotter.enabled && activation.spot.activeSelf);
		bool track = false, track1 = false, wait = false;
		// Each flag is OR-ed in every frame, which records that it was set at some point even if
		// it is cleared later.
		Assert.True(Shoot(() => { track |= Spotter2.track; track1 |= Spotter2.track1; wait |= Spotter2.wait; return mission.Stage == 7; }, 150, mission.attackers));
		Assert.True(track && track1 && wait);
		// Without the ladder, the stage stays at 7 for a further 3 seconds.
		Engine.Run(3);
		Assert.Equal(7, mission.Stage);
		spotter.ladder.SetActive(true);
		Assert.True(Engine.RunUntil(() => !spotter.Spotter_ply.activeSelf, 30));
		Engine.Step();
		Assert.True(heliView.spotter_heli_ply.activeSelf);
		// pass_level3 is raised between 11.8 and 12.2 seconds after the heli view's object
		// appears.
		Engine.Run(11.8f);
		Assert.False(lookk.pass_level3);
		Engine.Run(0.4f);
		Assert.True(lookk.pass_level3);
	}

	[Fact]
	public void Level5PlaysThroughToTheHelicopterAndPasses()
	{
		var mission = Build(5);
		var spotter = (Spotter12)mission.companion;
		Assert.True(Shoot(() => spotter.finalcam.activeSelf, 150, mission.attackers));
		Assert.True(spotter.helitrue.enabled && spotter.heliback.enabled && spotter.heliMain.enabled);
		Assert.False(spotter.fps.activeSelf || spotter.soldier.activeSelf);
		Assert.False(Spotter12.pass);
		// pass is raised within 2.1 seconds of the final camera.
		Engine.Run(2.1f);
		Assert.True(Spotter12.pass);
		Assert.Equal(1, PlayerPrefs.GetInt("Level5Completed"));
	}

	[Fact]
	public void Level2sOwnPauseButtonAndEscapePauseIt()
	{
		var spotter = (Spotter1)Build(2).companion;
		Assert.NotNull(Engine.Drawn.LastOrDefault(d => d.texture == spotter.texPause));
		Tap(KeyCode.Escape);
		Assert.True(Spotter1.isPause);
		Assert.Equal(0, Time.timeScale);
		Engine.Step();
		Assert.False(Drawn(spotter.texPause));
	}

	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	public void TheSpottersOwnPauseDialogsResumeAndGoHome(int level)
	{
		var spotter = Build(level).companion;
		var paused = spotter.GetType().GetField("isPause");
		// Invoking DrawPauseDialog directly draws the buttons without a frame. Each click is
		// handled by the next call.
		Action dialog = () => spotter.GetType().GetMethod("DrawPauseDialog").Invoke(spotter, null);
		paused.SetValue(null, true);
		Time.timeScale = 0;
		dialog();
		Click(Skin.customStyles[13]);
		dialog();
		Assert.False((bool)paused.GetValue(null));
		Assert.Equal(1, Time.timeScale);
		Click(Skin.customStyles[12]);
		dialog();
		// The home click only starts the activity indicator. Level 0 is loaded on the following
		// Step.
		Assert.True(Engine.ActivityIndicatorOn);
		Engine.Step();
		Assert.Equal(0, Application.loadedLevel);
	}

	public static readonly TheoryData<int> Levels = new TheoryData<int> { 1, 2, 3, 5 };

	[Theory]
	[MemberData(nameof(Levels))]
	public void AStageWaitsWhileItsEnemyLivesAndMovesOnOnceItIsDestroyed(int level)
	{
		var mission = Build(level);
		var first = mission.attackers[0];
		Assert.True(Engine.RunUntil(() => first.enabled, 40));
		// While the first attacker is alive, the stage stays at 1 for 3 more seconds.
		Engine.Run(3);
		Assert.Equal(1, mission.Stage);
		// The counter is preset to 1 to show that the stage change resets it to 0.
		SniperScript.counter = 1;
		first.GetType().GetField("enemyHealth").SetValue(first, 0);
		Assert.True(Engine.RunUntil(() => mission.Stage == 2, 3));
		// Unity's == treats a destroyed object as null, so the attacker with enemyHealth 0 has
		// been destroyed.
		Assert.True(first == null);
		Assert.Equal(0, SniperScript.counter);
	}

	[Theory]
	[MemberData(nameof(Levels))]
	public void EnemyHitsLowerTheLevelsHealthUnlessDamageIsOff(int level)
	{
		var mission = Build(level);
		Assert.True(Engine.RunUntil(() => mission.attackers[0].enabled, 40));
		Engine.Run(0.5f);
		float hit = mission.health();
		Assert.True(hit < 1000);
		// Turning damage off must freeze health at the value already lost.
		PlayerPrefs.SetInt("dont_reduce_health", 1);
		Engine.Run(0.5f);
		Assert.Equal(hit, mission.health());
	}

	[Theory]
	[MemberData(nameof(Levels))]
	public void HealthZeroEndsInGameOverAndFreezesTheCompanion(int level)
	{
		var mission = Build(level);
		Engine.Run(0.3f);
		mission.setHealth(0);
		// Two frames let the game over start and the companion stop before its position is
		// recorded.
		Engine.Step();
		Engine.Step();
		var stopped = mission.companion.transform.position;
		Engine.Run(1);
		Assert.True(mission.gameOver());
		Assert.True(mission.companion.animation.IsPlaying("Dead_2"));
		Assert.Equal(stopped, mission.companion.transform.position);
	}

	[Theory]
	[MemberData(nameof(Levels))]
	public void TheHealthBarDrawsOneSegmentPer50HealthAndOneMore(int level)
	{
		var mission = Build(level);
		// The segment count is health / 50 + 1 in integer division: 1000 gives 21 and 75 gives 2.
		foreach (var (health, segments) in new[] { (1000, 21), (75, 2) })
		{
			mission.setHealth(health);
			Engine.Step();
			Assert.Equal(segments, Engine.Drawn.Count(d => d.texture == mission.bar));
		}
	}

	[Fact]
	public void Level1sDeathSavesLeadAndSoundsOnce()
	{
		var mission = Build(1);
		PlayerPrefs.SetString("Sound Status", "True");
		var spotter = (Spotter)mission.companion;
		mission.setHealth(0);
		Engine.Run(1);
		Assert.Equal(1, PlayerPrefs.GetInt("lead"));
		// Over one second of death the die sound plays once, not on every frame.
		Assert.Equal(1, Played(spotter.audio, spotter.Enemy_DieSound));
	}
}
