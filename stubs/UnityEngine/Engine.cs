// Stand-in for the Unity engine (UnityEngine): the scene and the player loop. A host (the example,
// the tests) builds the scene, presses buttons and calls Engine.Frame to run one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
			public int lastFrame;
		}

		sealed class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float next, rate;
		}

		internal static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly List<Object> pendingDestroy = new List<Object>();
		static HashSet<string> pressed = new HashSet<string>();
		static int frame;

		/// <summary>The objects at the top of the scene, in the order they came.</summary>
		public static IReadOnlyList<GameObject> Roots { get { return roots; } }

		/// <summary>Empties the scene and sets the clock back to 0.</summary>
		public static void Reset()
		{
			roots.Clear();
			routines.Clear();
			invocations.Clear();
			pendingDestroy.Clear();
			pressed.Clear();
			Input.down.Clear();
			Time.time = 0;
			Time.deltaTime = 0;
		}

		/// <summary>The button is down in the next frame, and only in that one.</summary>
		public static void Press(string button) { pressed.Add(button); }

		public static void Frame(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.down = pressed;
			pressed = new HashSet<string>();

			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject g in ActiveObjects())
				foreach (Component component in g.components)
					if (component is MonoBehaviour script) scripts.Add(script);
			foreach (MonoBehaviour script in scripts)
			{
				if (script.enabled && !script.started)
				{
					script.started = true;
					// Only Start, Update and repeating invocations are called by name; unlike
					// Unity, which also sends Awake, OnEnable, LateUpdate and other messages, this
					// stub never sends those.
					Call(script, "Start");
				}
			}
			foreach (MonoBehaviour script in scripts)
				if (script.started && script.enabled && script.gameObject.activeInHierarchy) Call(script, "Update");

			foreach (Invocation invocation in invocations.ToArray())
			{
				if (!invocations.Contains(invocation)) continue;
				if (!invocation.owner.gameObject.activeInHierarchy) { invocations.Remove(invocation); continue; }
				if (Time.time < invocation.next) continue;
				invocation.next += invocation.rate;
				Call(invocation.owner, invocation.method);
			}

			foreach (Routine routine in routines.ToArray())
			{
				if (!routine.owner.gameObject.activeInHierarchy) { routines.Remove(routine); continue; }
				if (routine.lastFrame == frame || Time.time < routine.resumeAt) continue;
				Step(routine);
			}

			foreach (Object obj in pendingDestroy)
			{
				if (obj is GameObject g && !g.destroyed)
				{
					g.transform.Detach();
					g.MarkDestroyed();
				}
				else if (obj is Component component)
				{
					component.gameObject.components.Remove(component);
					component.destroyed = true;
				}
			}
			pendingDestroy.Clear();
		}

		internal static IEnumerable<GameObject> ActiveObjects()
		{
			foreach (GameObject root in roots.ToArray())
				foreach (GameObject g in ActiveTree(root))
					yield return g;
		}

		static IEnumerable<GameObject> ActiveTree(GameObject g)
		{
			if (!g.activeSelf || g.destroyed) yield break;
			yield return g;
			foreach (Transform child in g.transform.children.ToArray())
				foreach (GameObject descendant in ActiveTree(child.gameObject))
					yield return descendant;
		}

		internal static void Destroy(Object obj) { pendingDestroy.Add(obj); }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Step(routine);
			return new Coroutine();
		}

		static void Step(Routine routine)
		{
			routine.lastFrame = frame;
			bool more;
			try { more = routine.body.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more) { routines.Remove(routine); return; }
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
		}

		internal static void InvokeRepeating(MonoBehaviour owner, string method, float time, float repeatRate)
		{
			invocations.Add(new Invocation { owner = owner, method = method, next = Time.time + time, rate = repeatRate });
		}

		internal static void CancelInvoke(MonoBehaviour owner)
		{
			invocations.RemoveAll(invocation => ReferenceEquals(invocation.owner, owner));
		}

		/// <summary>Calls a script's method by name, private ones included, as Unity does.</summary>
		static void Call(MonoBehaviour script, string method)
		{
			// Only parameterless methods are found, and any returned value is discarded. A Start
			// written as an IEnumerator therefore never runs its body here, unlike Unity, which
			// runs such a Start as a coroutine.
			MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (info == null) return;
			try { info.Invoke(script, null); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		/// <summary>Prints an exception as Unity's console does; the frame goes on.</summary>
		static void Report(Exception e)
		{
			Console.WriteLine(e.GetType().Name + ": " + e.Message);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		internal static HashSet<string> down = new HashSet<string>();

		/// <summary>
		/// Any name counts as a button in this stub, unlike Unity, which throws ArgumentException
		/// for a button not set up in the Input Manager.
		/// </summary>
		public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
	}

	public sealed class Coroutine
	{
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
