// Stand-in for Unity's player: the host registers its scenes in code, then runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static int frame;
		internal static float time;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string loading;

		public static void AddScene(string name, Action build) { scenes[name] = build; }

		internal static void Load(string name)
		{
			if (scenes.ContainsKey(name))
				loading = name;
			else
				Debug.Log("Scene '" + name + "' is not in the build; the scene stays.");
		}

		/// <summary>One frame: Awake, Start, Update, what is due of Invokes and coroutines, LateUpdate, then a scene load.</summary>
		public static void Frame(float seconds)
		{
			frame++;
			time += seconds * Time.timeScale;
			foreach (var b in Live())
				if (!b.awoken)
				{
					b.awoken = true;
					b.Send("Awake");
				}
			foreach (var b in Live())
				if (b.enabled && !b.started)
				{
					b.started = true;
					b.Send("Start");
				}
			foreach (var b in Live())
				if (b.enabled && b.started)
					b.Send("Update");
			foreach (var b in Behaviours())
				b.RunDue();
			foreach (var b in Live())
				if (b.enabled && b.started)
					b.Send("LateUpdate");
			if (loading != null)
			{
				objects = new List<GameObject>();
				scenes[loading]();
				loading = null;
			}
		}

		static List<MonoBehaviour> Behaviours() { return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList(); }

		// Each behaviour is taken only while its object is active when its turn comes.
		static IEnumerable<MonoBehaviour> Live() { return Behaviours().Where(b => b.gameObject.activeInHierarchy); }
	}
}
