// Stand-in for the Unity engine: objects, game objects and components, written from what the
// game's scripts call. Not Unity's own code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		string ownName = "";
		internal bool destroyed;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Removes the object at the end of the frame in which t scaled seconds have passed.</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if (!IsNull(obj)) Engine.QueueDestroy(obj, Time.time + t);
		}

		/// <summary>Clones a game object, with copies of its components, at a position and rotation.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only game objects can be cloned here; a component throws an invalid cast. Unity
			// instead clones that component's game object and returns the matching component on
			// the copy.
			var source = (GameObject)original;
			var clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (var component in source.components)
				if (!(component is Transform)) clone.Attach(component.CopyFor(clone));
			clone.SetActive(source.activeSelf);
			return clone;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool activeSelfValue = true;

		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene) Engine.objects.Add(this);
		}

		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy { get { return activeSelfValue; } }
		public bool active { get { return activeSelfValue; } set { activeSelfValue = value; } }
		public void SetActive(bool value) { activeSelfValue = value; }

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			// As in Unity, the object exists even when its constructor throws; the error is printed.
			var component = (Component)RuntimeHelpers.GetUninitializedObject(componentType);
			Screen.constructing = true;
			try { componentType.GetConstructor(Type.EmptyTypes).Invoke(component, null); }
			catch (TargetInvocationException e) { Engine.Report(e.InnerException, componentType.Name + " constructor"); }
			finally { Screen.constructing = false; }
			Attach(component);
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (var component in components)
				if (!component.destroyed && type.IsInstanceOfType(component)) return component;
			return null;
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var component in components.ToArray())
				if (component is MonoBehaviour script && !script.destroyed)
					received |= Engine.Call(script, methodName);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>The first active object with the tag, else null.</summary>
		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			foreach (var gameObject in Engine.objects)
				if (!gameObject.destroyed && gameObject.activeSelf && gameObject.tag == tag) return gameObject;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		/// <summary>
		/// Only the getter is overridden, so assigning a component's name stores it on the
		/// component. In Unity, that renames the game object.
		/// </summary>
		public override string name { get { return gameObject.name; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Animation animation { get { return gameObject.animation; } }

		internal virtual Component CopyFor(GameObject owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		// Nothing is parented in these scenes, so local values are the world ones.
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 TransformDirection(float x, float y, float z) { return rotation * new Vector3(x, y, z); }

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 worldPosition)
		{
			if (worldPosition != position) rotation = Quaternion.LookRotation(worldPosition - position);
		}

		/// <summary>Turns about the local axes, in degrees.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component CopyFor(GameObject owner)
		{
			var copy = (MonoBehaviour)base.CopyFor(owner);
			copy.started = false;
			return copy;
		}

		/// <summary>Calls the named method of this script after t scaled seconds.</summary>
		public void Invoke(string methodName, float time) { Engine.QueueInvoke(this, methodName, time); }

		/// <summary>Drops every pending call of that name on this script.</summary>
		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitingFor;
		internal int resumeFrame;
		internal float resumeAt;
	}
}
