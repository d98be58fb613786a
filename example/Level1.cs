/*
 * Builds the level 1 scene in code and then plays the player's part frame by frame. Build makes
 * every object that the Spotter, guard and GUI scripts refer to: placeholder textures and clips,
 * marker objects for targets, lights, cameras and patrol points. It keeps the Spotter and the five
 * EnemyMove1 guards in static fields. Play reads those fields, so Build must run first. Each
 * frame, Play reports changes in the Spotter's private stage counter and in the kill count, and
 * sets a guard's health to zero once the guard has been enabled for a second.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part for the level 1 mission: builds the level's objects with placeholder art, runs
/// frames, and plays the player, who shoots each guard a moment after it is enabled.
/// </summary>
public static class Level1
{
	public const int Index = 3;
	public static Spotter spotter;
	public static EnemyMove1[] guards;

	/// <summary>
	/// Puts a new object at (x, 0, z) in the scene. Passing active as false builds it already
	/// inactive, as for light2 to light5.
	/// </summary>
	static GameObject Thing(string name, float x, float z, bool active = true)
	{
		var thing = new GameObject(name);
		thing.transform.position = new Vector3(x, 0, z);
		thing.SetActive(active);
		return thing;
	}

	/// <summary>
	/// Names a placeholder asset and returns the same object as its own type, so it can be assigned
	/// straight to a typed field.
	/// </summary>
	static T Art<T>(T art, string name) where T : UnityEngine.Object
	{
		art.name = name;
		return art;
	}

	/// <summary>Builds the level's objects, as its scene would hold them.</summary>
	public static void Build()
	{
		// The Spotter, GamePlay, GameOverScript and kills all share this one skin.
		var skin = new GUISkin();
		// The bullet is a prefab outside the scene, and every guard is given this same object to
		// fire.
		var bullet = Engine.Prefab("bullet");
		bullet.AddComponent<Rigidbody>();
		Thing("Player", 0, -5).tag = "Player";

		var body = Thing("Spotter", 0, 0);
		body.tag = "Eny";
		body.AddComponent<Collider>();
		// Kinematic, so the physics step never moves the body by its velocity; only a MovePosition
		// or a direct position change moves it.
		body.AddComponent<Rigidbody>().isKinematic = true;
		body.AddComponent<Animation>();
		body.AddComponent<AudioSource>();
		spotter = body.AddComponent<Spotter>();
		spotter.speed = 6;
		spotter.guiSkin = skin;
		spotter.clockFG = Art(new Texture2D(16, 4), "health segment");
		spotter.EnemyDestroy = body;
		spotter.Enemy_DieSound = Art(new AudioClip(), "die");
		var targets = new Transform[7];
		// i % 2 * 5 zigzags x between 0 and 5 while z climbs in tens. So target1 is at (0, 0, 10),
		// target2 at (5, 0, 20) and target7 at (0, 0, 70).
		for (int i = 0; i < 7; i++) targets[i] = Thing("target" + (i + 1), i % 2 * 5, 10 * (i + 1)).transform;
		spotter.target = targets[0]; spotter.target2 = targets[1]; spotter.target3 = targets[2];
		spotter.target4 = targets[3]; spotter.target5 = targets[4]; spotter.target6 = targets[5]; spotter.target7 = targets[6];
		spotter.light1 = Thing("light1", 0, 10);
		spotter.light2 = Thing("light2", 5, 20, false);
		spotter.light3 = Thing("light3", 0, 30, false);
		spotter.light4 = Thing("light4", 5, 40, false);
		spotter.light5 = Thing("light5", 0, 50, false);
		spotter.cam = Thing("cam", 0, -5);
		spotter.cam1 = Thing("cam1", 0, 20); spotter.cam2 = Thing("cam2", 0, 30); spotter.cam3 = Thing("cam3", 0, 40);
		spotter.cam4 = Thing("cam4", 0, 50); spotter.cam5 = Thing("cam5", 0, 70);
		spotter.sound = Thing("sound", 0, 0);
		spotter.spotlight = Thing("spotlight", 0, 10);
		spotter.fps = Thing("fps", 0, -5);
		spotter.indi = Thing("indi", 20, 10); spotter.indi1 = Thing("indi1", 20, 20); spotter.indi2 = Thing("indi2", 20, 30);
		spotter.indi3 = Thing("indi3", 20, 40); spotter.indi4 = Thing("indi4", 20, 50);

		guards = new EnemyMove1[5];
		var patrols = new patrolEnemy_level1[5];
		for (int i = 0; i < 5; i++)
		{
			// Guard i+1 stands at x 20, level with target i+1 along z; for example, Guard3 is at
			// (20, 0, 30). Its two patrol points lie 2 units to each side of it along z.
			float z = 10 * (i + 1);
			var guard = Thing("Guard" + (i + 1), 20, z);
			guard.AddComponent<Collider>();
			guard.AddComponent<Rigidbody>().isKinematic = true;
			guard.AddComponent<Animation>();
			guard.AddComponent<AudioSource>();
			var enemy = guards[i] = guard.AddComponent<EnemyMove1>();
			// Guards start disabled, and Play acts on a guard only after something enables it.
			enemy.enabled = false;
			// Guards aim at the Spotter's body, not at the object tagged Player.
			enemy.player = body.transform;
			enemy.raypos = guard.transform;
			enemy.bullet = bullet;
			enemy.bulletPosition = guard;
			enemy.bulletSpeed = 50;
			enemy.EnemyDestroy = guard;
			enemy.Enemy_DieSound = Art(new AudioClip(), "guard dies");
			enemy.zombieAttack1 = Art(new AudioClip(), "guard shot 1");
			enemy.zombieAttack2 = Art(new AudioClip(), "guard shot 2");
			var patrol = patrols[i] = guard.AddComponent<patrolEnemy_level1>();
			patrol.speed = 2;
			patrol.target = Thing("patrol" + (i + 1) + "a", 20, z - 2).transform;
			patrol.target2 = Thing("patrol" + (i + 1) + "b", 20, z + 2).transform;
		}
		// EN1 to EN5 take the same positions as Guard1 to Guard5.
		spotter.EN1 = Thing("EN1", 20, 10).transform; spotter.EN2 = Thing("EN2", 20, 20).transform;
		spotter.EN3 = Thing("EN3", 20, 30).transform; spotter.EN4 = Thing("EN4", 20, 40).transform;
		spotter.EN5 = Thing("EN5", 20, 50).transform;
		spotter.enemy = guards[0]; spotter.enemy1 = guards[1]; spotter.enemy2 = guards[2];
		spotter.enemy3 = guards[3]; spotter.enemy4 = guards[4];
		spotter.terror1 = patrols[0]; spotter.terror2 = patrols[1]; spotter.terror3 = patrols[2];
		spotter.terror4 = patrols[3]; spotter.terror5 = patrols[4];

		var ui = Thing("GUI", 0, 0);
		ui.AddComponent<AudioSource>();
		var gamePlay = ui.AddComponent<GamePlay>();
		gamePlay.guiSkin = skin;
		gamePlay.texPause = Art(new Texture2D(64, 64), "pause");
		gamePlay.Paused = Art(new Texture2D(512, 512), "paused");
		var gameOver = ui.AddComponent<GameOverScript>();
		gameOver.guiSkin = skin;
		gameOver.GameOver = Art(new Texture2D(512, 512), "game over");
		gameOver.spoter = body;
		ui.AddComponent<kills>().guiSkin = skin;
	}

	/// <summary>Plays the mission until it is passed or maxSeconds have gone, telling report what the scripts did.</summary>
	public static void Play(Action<string> report, float maxSeconds = 300)
	{
		// counter is a private instance field of Spotter, so it has to be read through reflection
		// on each frame.
		var stage = typeof(Spotter).GetField("counter", BindingFlags.Instance | BindingFlags.NonPublic);
		int shownStage = 0, shownKills = 0;
		var enabledAt = new float[guards.Length];
		// Steps one frame first so that every script's Start has run before the condition first
		// reads counter; RunUntil checks the condition before it steps.
		Engine.Step();
		Engine.RunUntil(() =>
		{
			// A stage is reported only when counter changes, so each stage prints once.
			if (spotter && (int)stage.GetValue(spotter) != shownStage)
			{
				shownStage = (int)stage.GetValue(spotter);
				report("Stage " + shownStage + ": the companion heads for target " + shownStage + " (health " + Spotter.playerHealth + ")");
			}
			for (int i = 0; i < guards.Length; i++)
			{
				// Skips guards that are gone, disabled or already at zero health, so each live
				// guard is shot only once.
				if (!guards[i] || !guards[i].enabled || guards[i].enemyHealth <= 0) continue;
				// A zero in enabledAt means the guard hasn't been seen yet; after the first Step,
				// Time.time is above zero, so a recorded time can't be zero. A guard first seen
				// enabled at 4.00 s is shot about 50 frames later, at 0.02 s each. enabledAt is
				// never cleared, so a guard disabled and then enabled again more than a second
				// later is shot on the first frame it is seen.
				if (enabledAt[i] == 0) { enabledAt[i] = Time.time; report("Guard " + (i + 1) + " opens fire"); }
				else if (Time.time - enabledAt[i] >= 1f)
				{
					// A health of 0 stands for the player's hit; EnemyMove1 takes it from there.
					guards[i].enemyHealth = 0;
					report("The player shoots guard " + (i + 1));
				}
			}
			if (kills.count != shownKills)
			{
				shownKills = kills.count;
				report("Kills: " + shownKills + " (health " + Spotter.playerHealth + ")");
			}
			// Stops when the level is passed or lost. Otherwise RunUntil gives up after
			// maxSeconds, which is about 15000 frames at the default 300 s.
			return Spotter.pass || Spotter.isGameOver;
		}, maxSeconds);
	}
}
