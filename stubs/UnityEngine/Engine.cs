// A plain stand-in for the Unity engine, which is not rebuilt here: the objects, messages,
// coroutines and frame loop that the game's scripts and the host's part (example/) call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Unlike Unity, deactivating sends no OnDisable here; only OnEnable goes out, to scripts
		/// that have just become live.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			Engine.SendOnEnable();
		}

		/// <summary>
		/// Unity runs Awake and OnEnable at once when a script is added to an active object; here
		/// OnEnable waits for the next SendOnEnable.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it sends no OnEnable or OnDisable then, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool live, started;

		public void StartCoroutine(IEnumerator routine)
		{
			var running = new Engine.Routine { body = routine };
			if (Engine.Advance(running)) Engine.routines.Add(running);
		}

		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
	}

	/// <summary>Position is the parent's position plus localPosition; rotation and scale are not applied.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = new Quaternion(0f, 0f, 0f, 1f);
		public Transform parent { get; private set; }

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		/// <summary>Degrees, turned about z, then x, then y, as the engine does.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				float x = rotation.x, y = rotation.y, z = rotation.z, w = rotation.w;
				return new Vector3(Degrees(MathF.Asin(Math.Clamp(2f * (w * x - y * z), -1f, 1f))),
					Degrees(MathF.Atan2(2f * (w * y + x * z), 1f - 2f * (x * x + y * y))),
					Degrees(MathF.Atan2(2f * (w * z + x * y), 1f - 2f * (x * x + z * z))));
			}
			set
			{
				float r = MathF.PI / 360f;
				float cx = MathF.Cos(value.x * r), sx = MathF.Sin(value.x * r), cy = MathF.Cos(value.y * r), sy = MathF.Sin(value.y * r);
				float cz = MathF.Cos(value.z * r), sz = MathF.Sin(value.z * r);
				rotation = new Quaternion(cy * sx * cz + sy * cx * sz, sy * cx * cz - cy * sx * sz, cy * cx * sz - sy * sx * cz, cy * cx * cz + sy * sx * sz);
			}
		}

		static float Degrees(float radians) => radians * 180f / MathF.PI;

		public void SetParent(Transform newParent)
		{
			var stays = position;
			parent = newParent;
			position = stays;
		}

		/// <summary>
		/// Unity's Translate moves along the object's own axes by default; this one adds to
		/// localPosition and ignores rotation.
		/// </summary>
		public void Translate(Vector3 translation) => localPosition += translation;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// Always 0.02 here, whereas Unity's deltaTime in Update is the real length of the frame.
		/// </summary>
		public static float deltaTime => 0.02f;
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored; Unity adds the required component along with the script.
		/// </summary>
		public RequireComponent(Type requiredComponent) { }
	}

	/// <summary>
	/// The host's side of the engine: the objects of the loaded level, and Frame, which runs one
	/// fixed step of 0.02 s in the engine's order.
	/// </summary>
	public static class Engine
	{
		internal sealed class Routine { public IEnumerator body; public float at; public int frame; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static int frame;
		static bool loading;

		public static void Frame()
		{
			if (SceneManager.pending >= 0) Load();
			frame++;
			Time.time = frame * Time.deltaTime;
			SendOnEnable();
			foreach (var b in All<MonoBehaviour>())
				if (!b.started && b.enabled)
				{
					b.started = true;
					Send(b, "Start");
				}
			// Exactly one FixedUpdate runs before each Update here; Unity may run none or several
			// per frame.
			Broadcast("FixedUpdate");
			Physics.Step();
			Broadcast("Update");
			foreach (var r in routines.ToList())
				if (r.frame < frame && Time.time + 1e-4f >= r.at && !Advance(r)) routines.Remove(r);
			foreach (var i in invokes.Where(i => Time.time + 1e-4f >= i.at).ToList())
			{
				invokes.Remove(i);
				Send(i.owner, i.method);
			}
			foreach (var camera in All<Camera>().Where(c => c.enabled))
				foreach (var message in new[] { "OnPreCull", "OnPreRender", "OnPostRender" })
					foreach (var b in camera.gameObject.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
						Send(b, message);
			Input.Clear();
		}

		internal static List<T> All<T>() =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToList();

		internal static bool Advance(Routine routine)
		{
			if (!routine.body.MoveNext()) return false;
			routine.at = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
			routine.frame = frame;
			return true;
		}

		/// <summary>Messages are found by name, public or private; inactive objects get none.</summary>
		internal static void Send(Component target, string message, params object[] args)
		{
			var type = target.GetType();
			if (!messages.TryGetValue((type, message), out var method))
				messages[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
		}

		internal static void SendOnEnable()
		{
			if (loading) return;
			foreach (var b in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
			{
				bool was = b.live;
				b.live = b.enabled && b.gameObject.activeInHierarchy;
				if (b.live && !was) Send(b, "OnEnable");
			}
		}

		static void Broadcast(string message)
		{
			foreach (var b in All<MonoBehaviour>())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) Send(b, message);
		}

		/// <summary>Destroys every object, with its coroutines and Invokes, and builds the level again.</summary>
		static void Load()
		{
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			SceneManager.loadedIndex = SceneManager.pending;
			SceneManager.pending = -1;
			loading = true;
			SceneManager.builders[SceneManager.loadedIndex]();
			loading = false;
			SendOnEnable();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>The host registers a builder for each level, in build order; a load runs before the next frame.</summary>
	public static class SceneManager
	{
		public static readonly List<Action> builders = new List<Action>();
		internal static int pending = -1, loadedIndex;

		public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
	}
}
