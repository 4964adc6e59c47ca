// Stand-in for Unity's MonoBehaviour: messages by name, Invoke and coroutines on game time.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		readonly List<Waiting> waiting = new List<Waiting>();

		class Waiting
		{
			public int frame;
			public float due, repeat = -1;
			public string method;
			public IEnumerator routine;
		}

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { Wait(new Waiting { method = methodName }, time); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Wait(new Waiting { method = methodName, repeat = repeatRate }, time); }

		public void CancelInvoke(string methodName) { waiting.RemoveAll(w => w.method == methodName); }

		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Send(methodName)); }

		/// <summary>Runs the routine up to its next yield, then waits for what it yielded.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				Wait(new Waiting { routine = routine }, routine.Current is WaitForSeconds w ? w.seconds : 0);
		}

		public void StopAllCoroutines() { waiting.RemoveAll(w => w.routine != null); }

		// What is waited for runs on a later frame, once its game time has come.
		void Wait(Waiting w, float delay)
		{
			w.frame = Engine.frame;
			w.due = Engine.time + delay;
			waiting.Add(w);
		}

		internal void RunDue()
		{
			foreach (var w in waiting.ToList())
			{
				if (!waiting.Contains(w) || w.frame >= Engine.frame || w.due > Engine.time)
					continue;
				if (w.repeat >= 0)
					w.due += w.repeat;
				else
					waiting.Remove(w);
				if (w.method != null)
					Send(w.method);
				else
					StartCoroutine(w.routine);
			}
		}

		internal object Send(string methodName, params object[] args)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method != null && method.GetParameters().Length == args.Length ? method.Invoke(this, args) : null;
		}
	}
}
