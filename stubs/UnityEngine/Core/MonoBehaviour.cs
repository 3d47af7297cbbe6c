// Part of the Unity engine stand-in: MonoBehaviour (Invoke, coroutines).
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		/// <summary>Calls the parameterless method after time seconds of scaled time.</summary>
		public void Invoke(string methodName, float time)
		{
			MethodInfo m = ScriptMethods.FindParameterless(GetType(), methodName);
			if (m == null)
			{
				Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
				return;
			}
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = m, due = Time.timeExact + time });
		}

		/// <summary>Runs the routine to its first yield at once; it resumes in later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(co);
			co.Advance();
			return co;
		}

		/// <summary>Starts the parameterless IEnumerator method of that name.</summary>
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = ScriptMethods.FindParameterless(GetType(), methodName);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator routine = ScriptMethods.Invoke(this, m, null) as IEnumerator;
			return routine == null ? null : StartCoroutine(routine);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal int resumeFrame;
		internal double resumeTime;

		internal bool Due()
		{
			return Time.frameCount >= resumeFrame && Time.timeExact >= resumeTime - 1e-6;
		}

		/// <summary>Runs the routine to its next yield: null waits a frame, WaitForSeconds its scaled time.</summary>
		internal void Advance()
		{
			bool more;
			try
			{
				more = routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (!more)
			{
				done = true;
				return;
			}
			object current = routine.Current;
			resumeFrame = Time.frameCount + 1;
			WaitForSeconds wait = current as WaitForSeconds;
			resumeTime = wait != null ? Time.timeExact + wait.seconds : 0;
		}
	}
}
