/*
 * Checks the enemy soldier and patrol scripts against shared behaviours: walking to a point, cover
 * and attack cycles, bullets, health loss, death, kill counting and patrolling. Each script is
 * named as a string and its type is loaded from the game's assembly. Enlist and Patrol build the
 * scene, and Attacking and InCover read the pose from either the Animator flags or the legacy
 * Animation, whichever the script drives. Time is then advanced with Step, Run or RunUntil, and
 * clones, static flags, health counters and kills.count are checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The soldiers' approach, cover, attack and death, and the patrols.</summary>
public class EnemyTests : Host
{
	/// <summary>A soldier of that script 10 units past its point, with the "Player" and "Eny" it may aim at 10 units to either side.</summary>
	static MonoBehaviour Enlist(string script, float targetDistance = 10)
	{
		// A "Player" and an "Eny" target, each with a collider, are placed on opposite sides, so
		// each script finds a target whichever tag it looks for.
		foreach (var tag in new[] { "Player", "Eny" })
		{
			var target = Make(tag, tag == "Eny" ? targetDistance : -targetDistance, 0);
			target.tag = tag;
			target.AddComponent<Collider>();
		}
		var type = typeof(Spotter).Assembly.GetType(script);
		var body = Body("terror1", 0, 20);
		var soldier = Soldier(body, type);
		// The ?. operator skips fields that a script does not declare, so one setup serves every
		// script. destPoint is placed at (0, 0, 10), the point the walk tests expect the soldier
		// to reach.
		type.GetField("player")?.SetValue(soldier, null);
		type.GetField("destPoint")?.SetValue(soldier, Make("destPoint", 0, 10).transform);
		type.GetField("tempspeed")?.SetValue(soldier, 4f);
		type.GetField("target")?.SetValue(soldier, body.transform);
		// target1 and a SniperScript.counter of 1 are set before the first frame. The sniper-mode
		// tests below treat a counter of 1 as sniper mode being on.
		PlayerPrefs.SetInt("target1", 1);
		SniperScript.counter = 1;
		Engine.Step();
		return soldier;
	}

	static bool Attacking(Component soldier)
	{
		// Either animation system counts, so one helper serves scripts that use Animator
		// parameters and those that play legacy clips.
		return soldier.GetComponent<Animator>().GetBool("Attack") || soldier.animation.IsPlaying("Shot_Rifle");
	}

	static bool InCover(Component soldier)
	{
		return soldier.GetComponent<Animator>().GetBool("Crouch") || soldier.animation.IsPlaying("Crouch");
	}

	static int Count(string name)
	{
		return Engine.Objects.Count(o => o.name == name);
	}

	/// <summary>Runs frames for that long and counts the new objects of that name that appeared.</summary>
	static int Spawned(string name, float seconds)
	{
		// The objects present before running are snapshotted. Every new object of that name seen
		// at any frame is then collected. The set counts a long-lived clone once and still counts
		// one destroyed before the run ends.
		var seen = new HashSet<GameObject>();
		var before = Engine.Objects.ToList();
		Engine.RunUntil(() => { seen.UnionWith(Engine.Objects.Where(o => o.name == name).Except(before)); return false; }, seconds);
		return seen.Count;
	}

	static void SetHealth(MonoBehaviour soldier, int health)
	{
		soldier.GetType().GetField("enemyHealth").SetValue(soldier, health);
	}

	/// <summary>
	/// These are the six scripts expected to share the walk, cover and attack cycle.
	/// </summary>
	public static readonly TheoryData<string> Troopers = new TheoryData<string> {
		"MarineTroopCityNight", "MarineTroopMecanimMiddleEast", "MarineTroopMecanimMiddleEast1",
		"MarineTroopMecanimMiddleEast2", "MarineTroopMecanimMiddleEast4", "EnemyMove" };

	[Theory]
	[MemberData(nameof(Troopers))]
	public void ASoldierWalksToItsPointThenAlternatesCoverAndAttackEvery4Seconds(string script)
	{
		var soldier = Enlist(script);
		Assert.True(Engine.RunUntil(() => InCover(soldier), 3));
		// Being within 5 units of destPoint is enough. Each 4 s phase is checked with 0.1 s of
		// slack at both switches.
		Assert.True(Vector3.Distance(soldier.transform.position, new Vector3(0, 0, 10)) <= 5);
		float covered = Time.time;
		Assert.True(Engine.RunUntil(() => Attacking(soldier), 5));
		Assert.InRange(Time.time - covered, 3.9, 4.1);
		float attacked = Time.time;
		Assert.True(Engine.RunUntil(() => InCover(soldier), 5));
		Assert.InRange(Time.time - attacked, 3.9, 4.1);
	}

	[Theory]
	[MemberData(nameof(Troopers))]
	public void ASoldierStaysPutWhileItsTargetIsBeyondActivationDistance(string script)
	{
		// With the targets 60 units away, the soldier must not move or take a cover or attack pose
		// for 2 s.
		var soldier = Enlist(script, 60);
		Engine.Step();
		var start = soldier.transform.position;
		Engine.Run(2);
		Assert.Equal(start, soldier.transform.position);
		Assert.False(InCover(soldier) || Attacking(soldier));
	}

	[Theory]
	[InlineData("MarineTroopCityNight", true)]
	[InlineData("MarineTroopMecanimMiddleEast", true)]
	[InlineData("MarineTroopMecanimMiddleEast1", true)]
	[InlineData("MarineTroopMecanimMiddleEast2", true)]
	[InlineData("MarineTroopMecanimMiddleEast4", true)]
	[InlineData("EnemyMove", true)]
	[InlineData("EnemyMove1", false)]
	[InlineData("patrolEnemy", false)]
	[InlineData("patrolEnemy4", false)]
	public void AnAttackFlashesFiresABulletEvery08SecondsAndSoundsOncePerHitWhileSoundIsOn(string script, bool flashes)
	{
		// The last column tells whether a flame clone appears. The patrol-style scripts attack
		// without one.
		PlayerPrefs.SetString("Sound Status", "True");
		var soldier = Enlist(script);
		Assert.True(Engine.RunUntil(() => Attacking(soldier), 10));
		Engine.Run(0.2f);
		Assert.Equal(flashes, Count("flame(Clone)") > 0);
		var hits = soldier.audio.played;
		int sounds = hits.Count(c => c.name.StartsWith("zombieAttack"));
		// Within 0.7 s exactly one new bullet appears, together with one new attack sound. After a
		// further 0.85 s a second bullet exists, which fits a 0.8 s period.
		Assert.Equal(1, Spawned("bullet(Clone)", 0.7f));
		Assert.Equal(1, hits.Count(c => c.name.StartsWith("zombieAttack")) - sounds);
		Assert.Equal(1, Count("bullet(Clone)"));
		Engine.Run(0.85f);
		Assert.Equal(2, Count("bullet(Clone)"));
		// Turning sound off mid-attack must stop further attack sounds within the next second.
		PlayerPrefs.SetString("Sound Status", "False");
		sounds = hits.Count(c => c.name.StartsWith("zombieAttack"));
		Engine.Run(1);
		Assert.Equal(sounds, hits.Count(c => c.name.StartsWith("zombieAttack")));
	}

	[Theory]
	[InlineData("EnemyMove1", 3, 1, 0.02)]
	[InlineData("EnemyMove1", 3, 1, 0.02, 1)]
	[InlineData("patrolEnemy", 4, 2, 0.02)]
	[InlineData("patrolEnemy", 5, 2, 0.01)]
	[InlineData("patrolEnemy4", 7, 2.2, 0.02)]
	[InlineData("patrolEnemy4", 6, 10, 0.85)]
	public void AHitLowersTheHealthOfItsLevelPerStepOfTimeAtAnyFrameRate(string script, int level, double cost, double seconds, int sniperMode = 0)
	{
		// Columns: script, level, expected health loss, run time and sniper mode. For patrolEnemy
		// the same loss of 2 takes 0.02 s on level 4 but 0.01 s on level 5. patrolEnemy4 on level
		// 6 loses 10 over 0.85 s.
		Engine.LoadLevel(level);
		Enlist(script);
		SniperScript.counter = sniperMode;
		// Which counter is read depends on the level: 3 reads Spotter.playerHealth, 4 reads
		// Spotter1.playerHealth, 5 reads Spotter2.enemyHealth, and any other level reads
		// Spotter12.playerHealth.
		Func<double> health = level == 3 ? () => Spotter.playerHealth : level == 4 ? () => Spotter1.playerHealth
			: level == 5 ? () => Spotter2.enemyHealth : () => Spotter12.playerHealth;
		double before = health();
		Engine.Run((float)seconds, 0.01f);
		// The comparison is to 3 decimal places, so a loss of 2.2 must be matched to within
		// 0.0005.
		Assert.Equal(-cost, health() - before, 3);
	}

	[Fact]
	public void TheGrenadeThrowerThrowsAtMostEvery4Seconds()
	{
		var thrower = (EnemyGernade)Enlist("EnemyGernade");
		// With destPoint on the thrower's own position, it has no walk to make. The windows place
		// the first throw between 2.9 and 3.1 s and the second between 6.9 and 7.2 s, about 4 s
		// apart.
		thrower.destPoint.position = thrower.transform.position;
		Assert.Equal(0, Spawned("bullet(Clone)", 2.9f));
		Assert.Equal(1, Spawned("bullet(Clone)", 0.2f));
		Assert.Equal(0, Spawned("bullet(Clone)", 3.8f));
		Assert.Equal(1, Spawned("bullet(Clone)", 0.3f));
	}

	[Fact]
	public void Variant3CrouchesAtItsPointAndRaisesFail4SecondsLater()
	{
		var soldier = (MarineTroopMecanimMiddleEast3)Enlist("MarineTroopMecanimMiddleEast3");
		Assert.True(Engine.RunUntil(() => InCover(soldier), 3));
		// fail must still be false 3.9 s after the crouch and true by 4.1 s. By then variant 3 is
		// not attacking and has drawn its gameOver texture.
		Engine.Run(3.9f);
		Assert.False(MarineTroopMecanimMiddleEast3.fail);
		Engine.Run(0.2f);
		Assert.True(MarineTroopMecanimMiddleEast3.fail && !Attacking(soldier));
		Assert.True(Drawn(soldier.gameOver));
	}

	[Theory]
	[InlineData("MarineTroopCityNight", 2.5, false)]
	[InlineData("MarineTroopMecanimMiddleEast", 2.5, false)]
	[InlineData("MarineTroopMecanimMiddleEast1", 2.5, false)]
	[InlineData("MarineTroopMecanimMiddleEast2", 2.5, false)]
	[InlineData("MarineTroopMecanimMiddleEast3", 2.5, false)]
	[InlineData("MarineTroopMecanimMiddleEast4", 2.5, false)]
	[InlineData("EnemyGernade", 2.5, false)]
	[InlineData("EnemyMove", 1.5, false)]
	[InlineData("EnemyMove1", 1.5, true)]
	[InlineData("patrolEnemy", 1.5, true)]
	[InlineData("patrolEnemy4", 1.5, true)]
	[InlineData("EnemyHealth", 0, false)]
	public void AtHealthZeroASoldierDiesSoundsOnceCountsItsKillAndIsRemoved(string script, double delay, bool counted)
	{
		PlayerPrefs.SetString("Sound Status", "True");
		var soldier = Enlist(script);
		var die = (AudioClip)soldier.GetType().GetField("Enemy_DieSound").GetValue(soldier);
		var speaker = soldier.audio;
		// Setting enemyHealth by reflection works for any script with that field. The death pose
		// must show on the very next frame.
		SetHealth(soldier, 0);
		Engine.Step();
		Assert.True(soldier.GetComponent<Animator>().GetBool("Death") || soldier.animation.IsPlaying("Death"));
		Engine.Run((float)delay - 0.1f);
		Assert.True(soldier != null);
		Engine.Run(0.2f);
		Assert.Equal(delay == 0, soldier != null);
		// The death clip must play once in total, not on every frame while health stays at 0.
		Assert.Equal(1, Played(speaker, die));
		Assert.Equal(counted ? 1 : 0, kills.count);
	}

	[Theory]
	[InlineData("patrolEnemy", 1)]
	[InlineData("patrolEnemy", 2)]
	[InlineData("patrolEnemy", 3)]
	[InlineData("patrolEnemy4", 1)]
	[InlineData("patrolEnemy4", 2)]
	[InlineData("patrolEnemy4", 3)]
	[InlineData("patrolEnemy2", 0)]
	[InlineData("patrolEnemy3", 0)]
	[InlineData("EnemyMove1", -1)]
	public void ASniperKillCountsOnceWhenItsEnemyCountIsOne(string script, int group)
	{
		var soldier = Enlist(script);
		ActionCamBullet.dead = true;
		Engine.Run(0.1f);
		// Until its counter reads 1, a script with a group must not count the sniper kill.
		Assert.Equal(group < 0 ? 1 : 0, kills.count);
		if (group == 0) enemylength.enemycount = 1;
		if (group == 1) enemylength1.enemycount = 1;
		if (group == 2) enemylength2.enemycount = 1;
		if (group == 3) enemylength3.enemycount = 1;
		Engine.Run(1.4f);
		Assert.Equal(1, kills.count);
		Assert.True(soldier == null || soldier.animation.IsPlaying("Death"));
		// Only group 0 has its soldier gone and exactly one deadprefb clone in its place by 1.5 s.
		// The others are still playing Death then, and all are removed by 1.7 s.
		Assert.Equal(group == 0, soldier == null && Count("deadprefb(Clone)") == 1);
		Engine.Run(0.2f);
		Assert.True(soldier == null);
	}

	static MonoBehaviour Patrol(string script, float speed)
	{
		// An "Eny" target is placed 20 units to the side. The two waypoints are set at z 3 and z 6
		// through the script's target and target2 fields, and speed is set by name as well.
		Make("Eny", 20, 0).tag = "Eny";
		var patrol = Soldier(Body("patrol"), typeof(Spotter).Assembly.GetType(script));
		patrol.GetType().GetField("speed").SetValue(patrol, speed);
		((Transform)patrol.GetType().GetField("target").GetValue(patrol)).position = new Vector3(0, 0, 3);
		((Transform)patrol.GetType().GetField("target2").GetValue(patrol)).position = new Vector3(0, 0, 6);
		return patrol;
	}

	[Theory]
	[InlineData("patrolEnemy1")]
	[InlineData("patrolEnemy_level1")]
	[InlineData("EnemyMove")]
	public void APatrolTurnsAtEachWaypoint(string script)
	{
		var patrol = Patrol(script, 6);
		if (patrol is EnemyMove move) move.attackdis = 0.5f;
		// The waypoints must be reached alternately, each within 1 unit and 3 s, so the patrol
		// turns back at both ends twice.
		foreach (float z in new[] { 3f, 6f, 3f, 6f })
			Assert.True(Engine.RunUntil(() => Vector3.Distance(patrol.transform.position, new Vector3(0, 0, z)) < 1, 3));
	}

	[Fact]
	public void EnemyMoveStopsPatrollingOnceSniperModeIsOn()
	{
		var patrol = (EnemyMove)Patrol("EnemyMove", 6);
		patrol.tempspeed = 4;
		// destPoint is far behind at z -20. One frame after SniperScript.counter turns 1, the
		// patrol's own counter is 0, and within 2 s it has moved below z -3, away from both
		// waypoints.
		patrol.destPoint.position = new Vector3(0, 0, -20);
		Engine.Run(1);
		SniperScript.counter = 1;
		Engine.Step();
		Assert.Equal(0, patrol.counter);
		Engine.Run(2);
		Assert.True(patrol.transform.position.z < -3);
	}

	[Fact]
	public void PatrolEnemy2ReachingTarget2RaisesFail()
	{
		var patrol = (patrolEnemy2)Patrol("patrolEnemy2", 4);
		// parshoot is hidden first, so the check sees the script show it again within a second.
		// fail then rises within the next second, with the patrol exactly on target2 at (0, 0, 6).
		patrol.parshoot.SetActive(false);
		Assert.True(Engine.RunUntil(() => patrol.parshoot.activeSelf, 1));
		Assert.False(patrolEnemy2.fail);
		Assert.True(Engine.RunUntil(() => patrolEnemy2.fail, 1));
		Assert.Equal(new Vector3(0, 0, 6), patrol.transform.position);
	}

	[Fact]
	public void PatrolEnemy3ReachingTarget2HandsOverToThePlayer()
	{
		var patrol = (patrolEnemy3)Patrol("patrolEnemy3", 4);
		// The helicopter reference is kept before the patrol object goes away. On reaching target2
		// the patrol destroys itself and the helicopter and shows fps and spot.
		var helicopter = patrol.helit;
		Engine.Step();
		Assert.False(patrol.fps.activeSelf || patrol.spot.activeSelf);
		Assert.True(Engine.RunUntil(() => patrol == null, 2));
		Assert.True(patrol.fps.activeSelf && patrol.spot.activeSelf);
		Assert.True(helicopter == null);
	}
}
