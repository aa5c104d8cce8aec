// Stand-in of the engine (UnityEngine), not the engine itself: the frame loop and coroutines. A host
// program (the example, or a test) sets the screen, input and levels, then calls Frame once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour m_Owner;
		readonly IEnumerator m_Routine;
		object m_Waiting;
		float m_ResumeAt;
		int m_StepFrame;
		bool m_SteppedAtEnd;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_Owner = owner;
			m_Routine = routine;
		}

		internal void Step(bool atEndOfFrame)
		{
			m_StepFrame = Time.frameCount;
			m_SteppedAtEnd = atEndOfFrame;
			done = !m_Routine.MoveNext();
			m_Waiting = done ? null : m_Routine.Current;
			if (m_Waiting is WaitForSeconds w) m_ResumeAt = Time.time + w.seconds;
		}

		/// <summary>
		/// null and WaitForSeconds resume after Update of a later frame; WaitForEndOfFrame at the end
		/// of the frame it was yielded in, or of the next one when yielded there.
		/// </summary>
		internal void Resume(bool atEndOfFrame)
		{
			if (done || m_Owner == null) { done = true; return; }
			bool ready;
			if (m_Waiting is WaitForEndOfFrame) ready = atEndOfFrame && (m_StepFrame < Time.frameCount || !m_SteppedAtEnd);
			else ready = !atEndOfFrame && m_StepFrame < Time.frameCount && !(m_Waiting is WaitForSeconds && Time.time < m_ResumeAt);
			if (ready) Step(atEndOfFrame);
		}
	}

	public static class EngineHost
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static AsyncOperation loading;
		static readonly Dictionary<string, MethodInfo> s_Messages = new Dictionary<string, MethodInfo>();

		/// <summary>The engine's Resources folder; by default the one beside the program.</summary>
		public static string resourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		/// <summary>The levels in the build, by name.</summary>
		public static readonly List<string> levels = new List<string>();
		/// <summary>The level whose load last completed.</summary>
		public static string loadedLevel;
		/// <summary>How much of a level load each frame completes.</summary>
		const float LevelLoadPerFrame = 0.01f;
		/// <summary>What the last frame drew.</summary>
		public static readonly List<GUIDraw> drawn = new List<GUIDraw>();
		/// <summary>Every line logged.</summary>
		public static readonly List<string> log = new List<string>();

		/// <summary>
		/// Starts anew, as the app would: no objects, time at zero, no input, and the saved
		/// preferences read back from their file.
		/// </summary>
		public static void Reset()
		{
			scene.Clear();
			coroutines.Clear();
			drawn.Clear();
			log.Clear();
			levels.Clear();
			loading = null;
			loadedLevel = null;
			Time.deltaTime = Time.time = Time.realtimeSinceStartup = 0;
			Time.frameCount = 0;
			Input.touches = new Touch[0];
			Input.keysHeld.Clear();
			Array.Clear(Input.mouseButtonsHeld, 0, 3);
			Array.Clear(Input.mouseButtonsHeldLastFrame, 0, 3);
			GUI.Reset();
			PlayerPrefs.Load();
		}

		internal static void SendMessage(MonoBehaviour target, string message)
		{
			string key = target.GetType().FullName + "." + message;
			MethodInfo method;
			if (!s_Messages.TryGetValue(key, out method))
			{
				for (Type t = target.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				s_Messages[key] = method;
			}
			if (method == null) return;
			object result;
			try { result = method.Invoke(target, null); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (result is IEnumerator routine) target.StartCoroutine(routine);
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (GameObject go in scene.ToArray())
				if (go.activeSelf)
					foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
						if (mb.enabled && mb) yield return mb;
		}

		static void SendToStarted(string message)
		{
			foreach (MonoBehaviour mb in Running()) if (mb.started) SendMessage(mb, message);
		}

		static void RunCoroutines(bool atEndOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray()) co.Resume(atEndOfFrame);
			coroutines.RemoveAll(co => co.done);
		}

		/// <summary>
		/// One frame: a level load moves on (and on completion ends the objects of the scene it
		/// replaces), then Start for new behaviours, Update, coroutines, LateUpdate, OnGUI and the
		/// end-of-frame coroutines.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.realtimeSinceStartup += deltaTime;
			Time.frameCount++;

			if (loading != null)
			{
				loading.progress = Math.Min(1f, loading.progress + LevelLoadPerFrame);
				if (loading.progress >= 1f)
				{
					foreach (GameObject go in scene.ToArray()) Object.Destroy(go);
					loadedLevel = loading.level;
					loading = null;
					Debug.Log("Level " + loadedLevel + " loaded");
				}
			}

			foreach (MonoBehaviour mb in Running())
				if (!mb.started)
				{
					mb.started = true;
					SendMessage(mb, "Start");
				}
			SendToStarted("Update");
			RunCoroutines(false);
			SendToStarted("LateUpdate");
			drawn.Clear();
			SendToStarted("OnGUI");
			RunCoroutines(true);
			Array.Copy(Input.mouseButtonsHeld, Input.mouseButtonsHeldLastFrame, 3);
		}
	}
}
