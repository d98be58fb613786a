// Stand-in for the Unity engine: the host's side of the player, which no script calls. It holds the
// scene, steps frames in Unity's order, and lets the host press keys, set axes, click, and build
// levels. Not Unity's own code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;

		class PendingInvoke
		{
			public MonoBehaviour script;
			public string method;
			public float due;
			public bool cancelled;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<Object, float> destroyAt = new Dictionary<Object, float>();
		static readonly Dictionary<string, int> levelIndices = new Dictionary<string, int>();
		static readonly Dictionary<int, Action> levelBuilders = new Dictionary<int, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static AsyncOperation pendingLoad;
		static Vector3? click;
		static string lastPrinted;

		/// <summary>The scene's game objects, in the order they were made.</summary>
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }
		/// <summary>What the GUI drew in the last frame, buttons included.</summary>
		public static readonly List<Drawing> Drawn = new List<Drawing>();
		/// <summary>Every Debug.Log and print line.</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>Exceptions thrown by scripts' messages; the frame went on.</summary>
		public static readonly List<string> Errors = new List<string>();
		public static bool ActivityIndicatorOn;
		static int frame;

		/// <summary>Empties the scene and puts time, input, settings and the GUI back as at launch.</summary>
		public static void Reset()
		{
			foreach (var gameObject in objects.ToArray()) Remove(gameObject);
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroyAt.Clear();
			levelIndices.Clear();
			levelBuilders.Clear();
			pendingLoad = null;
			click = null;
			lastPrinted = null;
			Drawn.Clear();
			Log.Clear();
			Errors.Clear();
			Input.held.Clear();
			Input.down.Clear();
			Input.axes.Clear();
			Input.acceleration = Vector3.zero;
			PlayerPrefs.values.Clear();
			Time.timeScale = 1f;
			Time.time = 0f;
			Time.deltaTime = 0f;
			frame = 0;
			GUI.skin = null;
			GUI.depth = 0;
			GUI.color = Color.white;
			AudioListener.volume = 1f;
			Application.loadedLevel = 0;
			ActivityIndicatorOn = false;
			SetScreen(1280, 720);
			Random.source = new System.Random(1);
		}

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		/// <summary>Names a level index and gives the code that builds its objects when it loads.</summary>
		public static void RegisterLevel(int index, string name, Action build)
		{
			levelIndices[name] = index;
			levelBuilders[index] = build;
		}

		/// <summary>Loads a level now, as the player does at launch.</summary>
		public static void LoadLevel(int index) { Load(new AsyncOperation { level = index }); }

		/// <summary>A game object outside the scene, for Instantiate to copy.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		public static void Press(KeyCode key) { Input.held.Add(key); Input.down.Add(key); }
		public static void Release(KeyCode key) { Input.held.Remove(key); }
		public static void SetAxis(string axisName, float value) { Input.axes[axisName] = value; }
		public static void SetAcceleration(Vector3 acceleration) { Input.acceleration = acceleration; }

		/// <summary>A click at a screen point, taken by the first GUI button under it in the next frame.</summary>
		public static void Click(float x, float y) { click = new Vector3(x, y, 0f); }

		/// <summary>Runs frames for that many seconds of real time.</summary>
		public static void Run(float seconds, float frameTime = FrameTime)
		{
			for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--) Step(frameTime);
		}

		/// <summary>Runs frames until the condition holds or maxSeconds have passed; tells whether it held.</summary>
		public static bool RunUntil(Func<bool> condition, float maxSeconds, float frameTime = FrameTime)
		{
			for (float elapsed = 0f; !condition(); elapsed += frameTime)
			{
				if (elapsed >= maxSeconds) return false;
				Step(frameTime);
			}
			return true;
		}

		/// <summary>One frame: Start, FixedUpdate and physics, Update, Invokes and coroutines, OnGUI, then destroys and a level load.</summary>
		public static void Step(float frameTime = FrameTime)
		{
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var script in Scripts())
				if (!script.started && Live(script))
				{
					script.started = true;
					object result;
					if (Send(script, "Start", out result) && result is IEnumerator routine) StartCoroutine(script, routine);
				}
			if (Time.deltaTime > 0f)
			{
				Message("FixedUpdate");
				foreach (var gameObject in objects.ToArray())
					if (gameObject.activeSelf && !gameObject.destroyed) gameObject.rigidbody?.Step(Time.deltaTime);
			}
			Message("Update");
			RunInvokes();
			RunCoroutines();
			Drawn.Clear();
			foreach (var script in Scripts())
				if (script.started && Live(script))
				{
					GUI.color = Color.white;
					GUI.skin = null;
					Call(script, "OnGUI");
				}
			EndFrame();
		}

		static IEnumerable<MonoBehaviour> Scripts()
		{
			return objects.ToArray().SelectMany(o => o.components.ToArray()).OfType<MonoBehaviour>();
		}

		static bool Live(MonoBehaviour script)
		{
			return !script.destroyed && script.enabled && script.gameObject.activeSelf && !script.gameObject.destroyed;
		}

		static void Message(string name)
		{
			foreach (var script in Scripts())
				if (script.started && Live(script)) Call(script, name);
		}

		internal static bool Call(MonoBehaviour script, string name)
		{
			object result;
			return Send(script, name, out result);
		}

		/// <summary>Calls a parameterless method of any visibility; an exception is printed and the frame goes on.</summary>
		static bool Send(MonoBehaviour script, string name, out object result)
		{
			result = null;
			var key = (script.GetType(), name);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (var type = script.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
					method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = method;
			}
			if (method == null) return false;
			try
			{
				result = method.Invoke(script, null);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException, script.GetType().Name + "." + name);
			}
			return true;
		}

		/// <summary>Prints a script's exception, as Unity does, and keeps it for the host.</summary>
		internal static void Report(Exception e, string where)
		{
			Errors.Add(e.ToString());
			Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + where + ")");
		}

		internal static void QueueInvoke(MonoBehaviour script, string method, float delay)
		{
			invokes.Add(new PendingInvoke { script = script, method = method, due = Time.time + delay });
		}

		internal static void CancelInvoke(MonoBehaviour script, string method)
		{
			foreach (var pending in invokes)
				if (pending.script == (object)script && pending.method == method) pending.cancelled = true;
			invokes.RemoveAll(p => p.cancelled);
		}

		static void RunInvokes()
		{
			var due = invokes.Where(p => p.due <= Time.time).OrderBy(p => p.due).ToList();
			invokes.RemoveAll(p => p.due <= Time.time);
			foreach (var pending in due)
				if (!pending.cancelled && !pending.script.destroyed)
				{
					if (!Call(pending.script, pending.method))
						Print("Trying to Invoke method: " + pending.script.GetType().Name + "." + pending.method + " couldn't be called.");
				}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = owner, routine = routine };
			if (Advance(coroutine)) coroutines.Add(coroutine);
			return coroutine;
		}

		/// <summary>Runs the routine to its next yield; false once it has ended.</summary>
		static bool Advance(Coroutine coroutine)
		{
			try
			{
				if (!coroutine.routine.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Report(e, coroutine.owner.GetType().Name + " coroutine");
				return false;
			}
			object current = coroutine.routine.Current;
			coroutine.waitingFor = current as AsyncOperation;
			coroutine.resumeFrame = frame + 1;
			coroutine.resumeAt = current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
			return true;
		}

		static void RunCoroutines()
		{
			foreach (var coroutine in coroutines.ToArray())
			{
				if (coroutine.waitingFor != null) continue;
				if (coroutine.owner.destroyed) coroutines.Remove(coroutine);
				else if (frame >= coroutine.resumeFrame && Time.time >= coroutine.resumeAt && !Advance(coroutine))
					coroutines.Remove(coroutine);
			}
		}

		internal static void QueueDestroy(Object obj, float due)
		{
			float earlier;
			if (!destroyAt.TryGetValue(obj, out earlier) || due < earlier) destroyAt[obj] = due;
		}

		static void Remove(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject gameObject)
			{
				foreach (var component in gameObject.components) component.destroyed = true;
				objects.Remove(gameObject);
			}
			else if (obj is Component component)
				component.gameObject.components.Remove(component);
		}

		static void EndFrame()
		{
			foreach (var due in destroyAt.Where(d => d.Value <= Time.time).Select(d => d.Key).ToList())
			{
				destroyAt.Remove(due);
				Remove(due);
			}
			if (pendingLoad != null) Load(pendingLoad);
			Input.down.Clear();
			click = null;
		}

		internal static void RequestLoad(AsyncOperation operation) { pendingLoad = operation; }

		internal static int LevelIndex(string name)
		{
			int index;
			if (levelIndices.TryGetValue(name, out index)) return index;
			Print("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			return -1;
		}

		/// <summary>Destroys the scene, builds the level, then resumes the coroutines that waited for it.</summary>
		static void Load(AsyncOperation operation)
		{
			pendingLoad = null;
			foreach (var gameObject in objects.ToArray()) Remove(gameObject);
			invokes.Clear();
			destroyAt.Clear();
			var waiting = coroutines.Where(c => c.waitingFor == operation).ToList();
			coroutines.Clear();
			Application.loadedLevel = operation.level;
			Action build;
			if (levelBuilders.TryGetValue(operation.level, out build)) build();
			operation.isDone = true;
			foreach (var coroutine in waiting)
			{
				coroutine.waitingFor = null;
				if (Advance(coroutine) && !coroutine.owner.destroyed) coroutines.Add(coroutine);
			}
		}

		internal static bool TakeClick(Drawing button)
		{
			if (!click.HasValue || !button.rect.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		internal static void Print(string message)
		{
			Log.Add(message);
			// Repeats of the line just printed are folded, as a collapsed console shows them.
			if (message != lastPrinted) Console.WriteLine(message);
			lastPrinted = message;
		}
	}
}
