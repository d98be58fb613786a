using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for the tests: each test starts from an empty scene and builds the objects its
/// scripts read, as a level's scene would hold them.
/// </summary>
public abstract class Host : System.IDisposable
{
	protected static readonly GUISkin Skin = new GUISkin();

	/// <summary>A fresh launch: an empty scene, and every static of the game's scripts at its default.</summary>
	protected Host()
	{
		Engine.Reset();
		foreach (var type in typeof(Spotter).Assembly.GetTypes())
			foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral && !field.IsInitOnly)
					field.SetValue(null, field.FieldType.IsValueType ? System.Activator.CreateInstance(field.FieldType) : null);
	}

	/// <summary>No script threw while the test ran.</summary>
	public void Dispose()
	{
		Xunit.Assert.Empty(Engine.Errors);
	}

	protected static GameObject Make(string name, float x = 0, float z = 0, bool active = true)
	{
		var thing = new GameObject(name);
		thing.transform.position = new Vector3(x, 0, z);
		thing.SetActive(active);
		return thing;
	}

	/// <summary>A soldier's body: collider, rigidbody, legacy animation, animator and audio.</summary>
	protected static GameObject Body(string name, float x = 0, float z = 0)
	{
		var body = Make(name, x, z);
		body.AddComponent<Collider>();
		body.AddComponent<Rigidbody>().isKinematic = true;
		body.AddComponent<Animation>();
		body.AddComponent<Animator>();
		body.AddComponent<AudioSource>();
		return body;
	}

	protected static GameObject Eny()
	{
		var target = Make("Eny", 0, -5);
		target.tag = "Eny";
		target.AddComponent<Collider>();
		return target;
	}

	static GameObject Prefab(string name)
	{
		var prefab = Engine.Prefab(name);
		prefab.AddComponent<Rigidbody>();
		return prefab;
	}

	/// <summary>Adds a soldier's script to its body: the body is what it removes and shoots from, with prefabs for its bullet and flash.</summary>
	protected static MonoBehaviour Soldier(GameObject body, System.Type type, bool enabled = true)
	{
		var script = (MonoBehaviour)body.AddComponent(type);
		script.enabled = enabled;
		var parts = new (string, object)[] { ("EnemyDestroy", body), ("bulletPosition", body), ("raypos", body.transform), ("flamePos", body.transform),
			("zombieForDist", body.transform), ("bullet", Prefab("bullet")), ("flame", Prefab("flame")) };
		foreach (var (name, part) in parts) type.GetField(name)?.SetValue(script, part);
		return Fill(script);
	}

	protected static T Soldier<T>(GameObject body, bool enabled = true) where T : MonoBehaviour
	{
		return (T)Soldier(body, typeof(T), enabled);
	}

	/// <summary>A patrolEnemy1 walking 2 units either side of its body.</summary>
	protected static patrolEnemy1 Pet(GameObject body)
	{
		var pet = body.AddComponent<patrolEnemy1>();
		pet.speed = 2;
		pet.target = Make("a", body.transform.position.x, body.transform.position.z - 2).transform;
		pet.target2 = Make("b", body.transform.position.x, body.transform.position.z + 2).transform;
		return Fill(pet);
	}

	/// <summary>Plays the player: each enemy is shot, its enemyHealth set to 0, a second after it is enabled.</summary>
	protected static bool Shoot(System.Func<bool> done, float maxSeconds, params Behaviour[] enemies)
	{
		var seen = new System.Collections.Generic.Dictionary<Behaviour, float>();
		return Engine.RunUntil(() =>
		{
			foreach (var enemy in enemies.Where(e => e && e.enabled))
				if (!seen.ContainsKey(enemy)) seen[enemy] = Time.time;
				else if (Time.time - seen[enemy] >= 1f) enemy.GetType().GetField("enemyHealth").SetValue(enemy, 0);
			return done();
		}, maxSeconds);
	}

	/// <summary>Fills the script's empty inspector fields as a scene would: an object, transform, art or clip of the field's name.</summary>
	protected static T Fill<T>(T script) where T : Component
	{
		foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.GetValue(script) != null) continue;
			if (field.FieldType == typeof(GameObject)) field.SetValue(script, Make(field.Name));
			else if (field.FieldType == typeof(Transform)) field.SetValue(script, Make(field.Name).transform);
			else if (typeof(Texture).IsAssignableFrom(field.FieldType)) field.SetValue(script, new Texture2D(64, 64) { name = field.Name });
			else if (field.FieldType == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = field.Name });
			else if (field.FieldType == typeof(GUISkin)) field.SetValue(script, Skin);
		}
		return script;
	}

	protected static T Private<T>(object script, string field)
	{
		return (T)script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(script);
	}

	protected static Drawing Button(GUIStyle style)
	{
		return Engine.Drawn.LastOrDefault(d => d.style == style);
	}

	/// <summary>Clicks the middle of the button last drawn with that style.</summary>
	protected static void Click(GUIStyle style)
	{
		var button = Button(style);
		Engine.Click(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
	}

	/// <summary>Presses a key for one frame.</summary>
	protected static void Tap(KeyCode key)
	{
		Engine.Press(key);
		Engine.Step();
		Engine.Release(key);
	}

	protected static int Played(AudioSource source, AudioClip clip)
	{
		return source.played.Count(c => c == clip);
	}

	protected static bool Drawn(Texture texture)
	{
		return Engine.Drawn.Any(d => d.texture == texture);
	}
}

/// <summary>Equal to three decimals.</summary>
public class Close : System.Collections.Generic.IEqualityComparer<double>
{
	public bool Equals(double a, double b) { return System.Math.Abs(a - b) < 1e-3; }
	public int GetHashCode(double value) { return 0; }
}
