// A plain stand-in for the Unity engine (the engine can't be had here): the frame that the engine runs,
// the host's input axes, and a fresh scene.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		public static void NewScene()
		{
			objects = new List<GameObject>();
			axes.Clear();
			started.Clear();
			touching.Clear();
			Time.time = 0;
		}

		/// <summary>
		/// Start for behaviours not started yet, trigger enters, Update, LateUpdate; then the clock moves
		/// on. Objects created during the frame join the next one.
		/// </summary>
		public static void Frame()
		{
			objects.RemoveAll(o => o.Gone);
			var live = objects.Where(o => o.activeInHierarchy).ToList();
			var behaviours = live.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var behaviour in behaviours)
			{
				if (started.Add(behaviour))
				{
					Send(behaviour, "Start");
				}
			}

			var colliders = live.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (var i = 0; i < colliders.Count; i++)
			{
				for (var j = i + 1; j < colliders.Count; j++)
				{
					if (colliders[i].gameObject != colliders[j].gameObject && colliders[i].bounds.Intersects(colliders[j].bounds))
					{
						now.Add((colliders[i], colliders[j]));
					}
				}
			}
			foreach (var (a, b) in now.Where(pair => !touching.Contains(pair)))
			{
				Enter(a, b);
				Enter(b, a);
			}
			touching = now;

			behaviours.ForEach(b => Send(b, "Update"));
			behaviours.ForEach(b => Send(b, "LateUpdate"));
			Time.time += Time.deltaTime;
		}

		static void Enter(Collider2D self, Collider2D other)
		{
			// A side that an earlier call of this frame deactivated touches nothing more.
			if (self.gameObject.activeInHierarchy && other.gameObject.activeInHierarchy)
			{
				self.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, "OnTriggerEnter2D", other));
			}
		}

		// The scripts' message methods are private, so they are found by name, as the engine does.
		static void Send(MonoBehaviour behaviour, string message, params object[] args)
		{
			if (behaviour.gameObject.activeInHierarchy)
			{
				behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}
}
