// Stand-in for the Unity engine: coroutines and what they yield (null, WaitForSeconds, WaitForEndOfFrame, nested IEnumerator, Coroutine, WWW).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// A yielded object implementing this is waited on until keepWaiting is false (WWW does).
	public interface IEngineWait { bool keepWaiting { get; } }

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object wait;
		int waitFrame;
		double waitUntil;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

		internal bool Ready(bool endOfFrame)
		{
			if (wait is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (wait is Coroutine c) return c.done;
			if (wait is IEngineWait w) return !w.keepWaiting;
			return Time.frameCount > waitFrame && EngineHost.now >= waitUntil - 1e-5;
		}

		// Runs until the next yield; a nested IEnumerator runs inside this one.
		internal void Advance()
		{
			while (stack.Count > 0)
			{
				IEnumerator e = stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { EngineHost.ScriptError(ex); break; }
				if (!more) { stack.Pop(); continue; }
				wait = e.Current;
				if (wait is IEnumerator nested) { stack.Push(nested); continue; }
				waitFrame = Time.frameCount;
				waitUntil = EngineHost.now + (wait is WaitForSeconds s ? s.seconds : 0);
				return;
			}
			done = true;
		}
	}
}
