// Stand-in for the Unity engine: the physics, animation, audio and art components that the game's
// scripts use. Art and sound are blank placeholders. Not Unity's own code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezePosition = 14,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		internal Vector3? pendingPosition;

		public Vector3 velocity;
		public bool isKinematic;
		/// <summary>
		/// Stored only: Step never reads constraints, so frozen axes still move here, whereas Unity
		/// keeps them fixed.
		/// </summary>
		public RigidbodyConstraints constraints;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		/// <summary>Moves the body at the next physics step, not at once.</summary>
		public void MovePosition(Vector3 position) { pendingPosition = position; }

		public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime; }

		internal void Step(float deltaTime)
		{
			if (pendingPosition.HasValue) position = pendingPosition.Value;
			pendingPosition = null;
			// A body that isn't kinematic moves by its velocity alone, with no gravity, drag or
			// collisions. A Unity rigidbody, by contrast, falls under gravity by default.
			if (!isKinematic) position += velocity * deltaTime;
		}

		internal override Component CopyFor(GameObject owner)
		{
			var copy = (Rigidbody)base.CopyFor(owner);
			copy.pendingPosition = null;
			return copy;
		}
	}

	/// <summary>A sphere around its object's position.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Vector3 normal;
	}

	public static class Physics
	{
		/// <summary>The nearest collider along the ray, passing over one that holds the origin and those on inactive objects.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			Vector3 d = direction.normalized;
			if (d == Vector3.zero) return false;
			float nearest = float.MaxValue;
			foreach (var gameObject in Engine.objects)
			{
				var collider = gameObject.GetComponent<Collider>();
				if (gameObject.destroyed || !gameObject.activeSelf || collider == null) continue;
				Vector3 toCentre = gameObject.transform.position - origin;
				float radius2 = collider.radius * collider.radius;
				if (Vector3.Dot(toCentre, toCentre) <= radius2) continue;
				float along = Vector3.Dot(toCentre, d);
				float miss2 = Vector3.Dot(toCentre, toCentre) - along * along;
				if (along <= 0f || miss2 > radius2) continue;
				float distance = along - (float)Math.Sqrt(radius2 - miss2);
				if (distance >= nearest) continue;
				nearest = distance;
				hitInfo.collider = collider;
				hitInfo.point = origin + d * distance;
				hitInfo.normal = (hitInfo.point - gameObject.transform.position).normalized;
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>Legacy clips by name; a blank placeholder clip keeps playing once started.</summary>
	public class Animation : Behaviour
	{
		string playing;

		public bool Play(string animation) { playing = animation; return true; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool value; return bools.TryGetValue(name, out value) && value; }

		internal override Component CopyFor(GameObject owner)
		{
			var copy = (Animator)base.CopyFor(owner);
			copy.bools = new Dictionary<string, bool>(bools);
			return copy;
		}
	}

	public class AudioClip : Object { }

	/// <summary>Records what it plays, for the host to read.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public List<AudioClip> played = new List<AudioClip>();

		/// <summary>
		/// volumeScale is ignored and nothing is heard; the clip is only added to played.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { played.Add(clip); }
		public void Play() { played.Add(clip); }

		internal override Component CopyFor(GameObject owner)
		{
			var copy = (AudioSource)base.CopyFor(owner);
			copy.played = new List<AudioClip>();
			return copy;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class Light : Behaviour
	{
		public float range = 10f;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class LineRenderer : Renderer { }

	public class GUIText : Behaviour { }

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
}
