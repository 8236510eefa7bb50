// Stand-in for the Unity engine: time, input, platform, resources and logging, and the host's side
// (EngineHost) that the engine's player loop and physics would do: stepping frames and reporting
// contacts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		internal static Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static bool held, down;

		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }

		public static float GetAxis (string axisName)
		{
			float value;
			axes.TryGetValue (axisName, out value);
			return value;
		}

		public static bool GetMouseButton (int button)
		{
			return button == 0 && held;
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && down;
		}
	}

	public enum RuntimePlatform { OSXEditor, WindowsPlayer, WindowsEditor, IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.WindowsPlayer;
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();

		public static int Range (int min, int max)
		{
			return generator.Next (min, max);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	public static class Resources
	{
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();

		/// <summary>The prefab registered under the path, else a blank placeholder for missing art.</summary>
		public static Object Load (string path)
		{
			if (prefabs.ContainsKey (path))
				return prefabs [path];
			GameObject blank = new GameObject (path);
			GameObject.scene.Remove (blank);
			return blank;
		}

		public static void UnloadUnusedAssets ()
		{
		}
	}

	/// <summary>
	/// The host's side: what the editor's scene setup, the player loop and the physics engine would
	/// do for the scripts.
	/// </summary>
	public static class EngineHost
	{
		class Pending
		{
			public MonoBehaviour behaviour;
			public string method;
			public float due, repeat;
		}

		static float now;
		static List<Pending> invokes = new List<Pending> ();
		static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>> ();

		/// <summary>Clears the scene, prefabs, pending Invokes and Destroys, time and input.</summary>
		public static void Reset ()
		{
			foreach (GameObject o in GameObject.scene.ToArray ())
				o.DestroyNow ();
			Resources.prefabs.Clear ();
			invokes.Clear ();
			destroys.Clear ();
			now = 0;
			Time.deltaTime = 0;
			Input.axes.Clear ();
			Input.held = Input.down = false;
			Input.mousePosition = Input.acceleration = Vector3.zero;
			Application.platform = RuntimePlatform.WindowsPlayer;
		}

		/// <summary>Makes the object a prefab under the resource path: it leaves the scene and only its copies run.</summary>
		public static void Register (string path, GameObject prefab)
		{
			GameObject.scene.Remove (prefab);
			foreach (Transform child in prefab.transform.children)
				Register (null, child.gameObject);
			if (path != null)
				Resources.prefabs [path] = prefab;
		}

		public static void SetPlatform (RuntimePlatform platform)
		{
			Application.platform = platform;
		}

		public static void SetAxis (string axisName, float value)
		{
			Input.axes [axisName] = value;
		}

		public static void SetAcceleration (Vector3 acceleration)
		{
			Input.acceleration = acceleration;
		}

		/// <summary>Holds or releases the touch (mouse button 0); it goes down for one frame when first held.</summary>
		public static void SetTouch (bool held, Vector3 position)
		{
			Input.down = held && !Input.held;
			Input.held = held;
			Input.mousePosition = position;
		}

		internal static void Schedule (MonoBehaviour behaviour, string method, float delay, float repeat)
		{
			invokes.Add (new Pending { behaviour = behaviour, method = method, due = now + delay, repeat = repeat });
		}

		internal static void DestroyLater (Object obj, float delay)
		{
			destroys.Add (new KeyValuePair<Object, float> (obj, now + delay));
		}

		/// <summary>
		/// Runs one frame in the engine's order: Start for new behaviours, FixedUpdate, bodies move,
		/// due Invokes, Update, LateUpdate, due Destroys.
		/// </summary>
		public static void Step (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			now += deltaTime;
			List<MonoBehaviour> live = new List<MonoBehaviour> ();
			foreach (GameObject o in GameObject.scene)
				foreach (Component part in o.components)
					if (part is MonoBehaviour)
						live.Add ((MonoBehaviour)part);
			foreach (MonoBehaviour b in live)
				if (b && !b.started) {
					b.started = true;
					b.Message ("Start");
				}
			Send (live, "FixedUpdate");
			foreach (GameObject o in GameObject.scene.ToArray ())
				Move (o.rigidbody, o.GetComponent<ConstantForce> ());
			foreach (Pending p in invokes.ToArray ())
				if (p.due <= now + 1e-4f) {
					if (p.repeat > 0)
						p.due += p.repeat;
					else
						invokes.Remove (p);
					if (p.behaviour)
						p.behaviour.Message (p.method);
				}
			Send (live, "Update");
			Send (live, "LateUpdate");
			foreach (KeyValuePair<Object, float> d in destroys.ToArray ())
				if (d.Value <= now + 1e-4f) {
					destroys.Remove (d);
					if (d.Key)
						d.Key.DestroyNow ();
				}
			Input.down = false;
		}

		static void Send (List<MonoBehaviour> live, string message)
		{
			foreach (MonoBehaviour b in live)
				if (b)
					b.Message (message);
		}

		static void Move (Rigidbody body, ConstantForce constant)
		{
			if (!body)
				return;
			if (!body.isKinematic) {
				if (constant)
					body.force += constant.force;
				if (body.useGravity)
					body.force += Vector3.down * 9.81f;
				body.velocity += body.force * Time.deltaTime;
				body.transform.position += body.velocity * Time.deltaTime;
			}
			body.force = Vector3.zero;
		}

		/// <summary>Reports a contact to both sides, unless either body has detectCollisions off.</summary>
		public static void Contact (GameObject a, GameObject b)
		{
			if ((a.rigidbody && !a.rigidbody.detectCollisions) || (b.rigidbody && !b.rigidbody.detectCollisions))
				return;
			a.Send ("OnCollisionEnter", new Collision { gameObject = b });
			b.Send ("OnCollisionEnter", new Collision { gameObject = a });
		}
	}
}
