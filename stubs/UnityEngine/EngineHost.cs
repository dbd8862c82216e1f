// Stand-in for the Unity engine: the frame loop that the host (stubs/Player, or a test) drives.
// Each frame: pending scene loads, Start, FixedUpdate, Update, coroutines, LateUpdate, end-of-frame coroutines,
// then the destroys of the frame. Game time advances by a fixed step a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>Game time that one frame stands for.</summary>
		public const float FrameStep = 1f / 30f;

		private static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
		private static readonly List<Coroutine> routines = new List<Coroutine>();
		private static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		private static readonly Queue<Action> mainThreadQueue = new Queue<Action>();
		private static int ids = 1 << 20;

		/// <summary>The host's table of scenes by build index: the scene's name and the classes that its
		/// one root object holds.</summary>
		public static IList<(string name, Type[] classes)> SceneTable { get; set; } = new List<(string, Type[])>();

		/// <summary>The host's table of prefabs whose name is not the class they hold (prefab name → class
		/// name), as the prefab files would have said; other prefabs hold the class of their name.</summary>
		public static IDictionary<string, string> PrefabClasses { get; set; } = new Dictionary<string, string>();

		/// <summary>The host's table of the state each Animator starts in, keyed "Class.field" by the
		/// serialized field that holds it, as the animator controllers would have said.</summary>
		public static IDictionary<string, string> AnimatorStates { get; set; } = new Dictionary<string, string>();

		/// <summary>The host's table of the states that an Animator's triggers and bools lead to, keyed "Class.field"
		/// as above: parameter → state, as the animator controllers' transitions would have said.</summary>
		public static IDictionary<string, IDictionary<string, string>> AnimatorMoves { get; set; } = new Dictionary<string, IDictionary<string, string>>();

		/// <summary>The host's table of serialized fields whose object, in the scene or prefab, is of a
		/// subclass of the field's type: "Class.field" → class name.</summary>
		public static IDictionary<string, string> FieldClasses { get; set; } = new Dictionary<string, string>();

		/// <summary>The host's table of the children that a serialized field's object holds in the scene
		/// or prefab (e.g. the buttons of a button group): "Class.field" → (child class, or "class/name" for
		/// children that each hold a child of that name, count).</summary>
		public static IDictionary<string, (string cls, int count)> ChildObjects { get; set; } = new Dictionary<string, (string, int)>();

		/// <summary>The host's table of other components that a serialized field's object holds beside the
		/// field's own (e.g. a tab button's look): "Class.field" → class names.</summary>
		public static IDictionary<string, string[]> AlsoHolds { get; set; } = new Dictionary<string, string[]>();

		/// <summary>The host's table of serialized fields whose object, in the scene or prefab, is another
		/// field's object of the same component (an array field: that object's children): "Class.field" → other field's name.</summary>
		public static IDictionary<string, string> SameObjects { get; set; } = new Dictionary<string, string>();

		/// <summary>The host's table of the calls that a serialized UnityEvent holds in the scene (its persistent
		/// listeners): "Class.field" → "TargetClass.Method" (no arguments; called on the live TargetClass).</summary>
		public static IDictionary<string, string> Calls { get; set; } = new Dictionary<string, string>();

		/// <summary>The host's table of plain serialized values (numbers, flags, enums) that a class's
		/// objects hold in the scenes and prefabs: "Class.field" → value ("Class.field.member": a member of the
		/// engine component that the field's object holds).</summary>
		public static IDictionary<string, string> FieldValues { get; set; } = new Dictionary<string, string>();

		/// <summary>The host's table of serialized fields that refer to another prefab (an asset of its
		/// own, loaded as Resources.Load would): "Class.field" → prefab name.</summary>
		public static IDictionary<string, string> PrefabFields { get; set; } = new Dictionary<string, string>();

		/// <summary>The host's table of serialized fields whose object starts inactive in the scene or prefab
		/// (e.g. a mask that the code shows when needed): "Class.field".</summary>
		public static ISet<string> StartsInactive { get; set; } = new HashSet<string>();
		/// <summary>The host's table of serialized fields whose object sits in a frame of its own: "Class.field".</summary>
		public static ISet<string> InFrame { get; set; } = new HashSet<string>();
		/// <summary>The host's table of serialized fields whose object sits under another field's object of the same component: "Class.field", other field.</summary>
		public static IDictionary<string, string> Under { get; set; } = new Dictionary<string, string>();

		/// <summary>A tap on the screen: Input reports the mouse button down during the next frame.</summary>
		public static void Click() { Input.clickFrame = Time.frameCount; }

		/// <summary>A key press (e.g. KeyCode.Escape, Android's back key): Input reports it down during the next frame.</summary>
		public static void Key(KeyCode key) { Input.keyDown = key; Input.keyFrame = Time.frameCount; }

		/// <summary>A swipe on the screen: a finger goes down at from during the next frame and up at to in the one after.</summary>
		public static void Swipe(Vector2 from, Vector2 to) { Input.swipeFrom = from; Input.swipeTo = to; Input.swipeFrame = Time.frameCount; }

		/// <summary>Raised after a behaviour's Awake (the host prints the menus and popups that open).</summary>
		public static event Action<MonoBehaviour> Awoken;

		internal static int NewId() { return ++ids; }

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static void Unregister(GameObject go) { objects.Remove(go); }
		internal static IEnumerable<GameObject> LiveObjects() { return objects.Where(g => !g.destroyed).ToArray(); }

		/// <summary>Runs a piece of work on the frame loop's thread at the start of the next frame
		/// (used by the HTTP stand-ins to finish their work).</summary>
		internal static void Post(Action action) { lock (mainThreadQueue) mainThreadQueue.Enqueue(action); }

		internal static void Activate(Component c)
		{
			if (c is Animator animator) animator.Rebind();
			if (!(c is MonoBehaviour mb)) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				behaviours.Add(mb);
				Messages.Call(mb, "Awake");
				Awoken?.Invoke(mb);
				if (mb.destroyed || !mb.gameObject.Live) return;
			}
			if (mb.enabled && !mb.enabledCalled)
			{
				mb.enabledCalled = true;
				Messages.Call(mb, "OnEnable");
				if (!mb.started && !toStart.Contains(mb)) toStart.Add(mb);
			}
		}

		internal static void Deactivate(MonoBehaviour mb)
		{
			if (mb.enabledCalled)
			{
				mb.enabledCalled = false;
				Messages.Call(mb, "OnDisable");
			}
			mb.StopAllCoroutines();
		}

		internal static void EnabledChanged(MonoBehaviour mb, bool enabled)
		{
			if (enabled) Activate(mb);
			else if (mb.enabledCalled) { mb.enabledCalled = false; Messages.Call(mb, "OnDisable"); }
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			destroys.Add((obj, Time.time + delay));
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine(owner, routine);
			owner.coroutines.Add(c);
			routines.Add(c);
			c.Step();
			return c;
		}

		internal static void RemoveRoutine(Coroutine c) { routines.Remove(c); c.owner?.coroutines.Remove(c); }

		/// <summary>Runs one frame.</summary>
		public static void Frame()
		{
			Networking.WebTraffic.PaceFrame(FrameStep);
			Time.Advance(FrameStep);
			Action[] posted;
			lock (mainThreadQueue) { posted = mainThreadQueue.ToArray(); mainThreadQueue.Clear(); }
			foreach (Action a in posted) Guard(a);
			SceneManager.ProcessPending();

			foreach (MonoBehaviour mb in toStart.ToArray())
			{
				toStart.Remove(mb);
				if (mb.destroyed || mb.started || !mb.isActiveAndEnabled) { if (!mb.destroyed && !mb.started) toStart.Add(mb); continue; }
				mb.started = true;
				Messages.Call(mb, "Start");
			}
			toStart.RemoveAll(mb => mb.destroyed);

			behaviours.RemoveAll(mb => mb.destroyed);
			// One fixed step a frame: the fixed timestep equals the frame step.
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Messages.Call(mb, "FixedUpdate");
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Messages.Call(mb, "Update");

			foreach (Coroutine c in routines.ToArray()) if (!c.done && !c.atEndOfFrame && c.startFrame != Time.frameCount) c.Resume();

			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Messages.Call(mb, "LateUpdate");

			foreach (Coroutine c in routines.ToArray()) if (!c.done && c.atEndOfFrame) c.Resume();

			foreach (var d in destroys.ToArray())
			{
				if (d.at > Time.time) continue;
				destroys.Remove(d);
				d.obj.DestroyNow();
			}
			Time.EndFrame();
		}

		/// <summary>Runs frames until the condition holds or the frame budget is spent; true if it holds.</summary>
		public static bool RunUntil(Func<bool> done, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (done()) return true;
				Frame();
			}
			return done();
		}

		public static void RunFrames(int n) { for (int i = 0; i < n; i++) Frame(); }

		/// <summary>Drops every object, scene and pending work (a fresh launch for the next test).</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) go.DestroyNow();
			objects.Clear(); behaviours.Clear(); toStart.Clear(); routines.Clear(); destroys.Clear();
			lock (mainThreadQueue) mainThreadQueue.Clear();
			SceneManager.Reset();
			Time.Reset();
			Resources.Reset();
		}

		internal static void Guard(Action a)
		{
			try { a(); }
			catch (Exception e) { Debug.LogException(e); }
		}
	}
}
