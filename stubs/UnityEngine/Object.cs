// Stand-in for the Unity engine: objects, the scene they live in, components and behaviours.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		static bool Alive (Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		/// <summary>A destroyed object equals null, as in the engine.</summary>
		public static bool operator == (Object a, Object b)
		{
			if ((object)a == null || (object)b == null)
				return !Alive (a) && !Alive (b);
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return Alive (o); }
		/// <summary>
		/// Compares references only, so a destroyed object does not Equal null here, while Unity's
		/// Equals treats it as null, as == does.
		/// </summary>
		public override bool Equals (object other) { return ReferenceEquals (this, other); }
		public override int GetHashCode () { return base.GetHashCode (); }

		public static Object Instantiate (Object original)
		{
			// Casts to GameObject, so passing a component throws InvalidCastException here; Unity
			// clones components as well.
			GameObject source = (GameObject)original;
			return Instantiate (original, source.transform.position, source.transform.rotation);
		}

		/// <summary>
		/// Puts a copy of the object and its children in the scene. References that the copied
		/// behaviours hold to parts of the original point to the copy's parts, and each copied
		/// behaviour gets Awake.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
			GameObject copy = Copy ((GameObject)original, copies);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object part in copies.Values) {
				MonoBehaviour behaviour = part as MonoBehaviour;
				if (behaviour == null)
					continue;
				for (Type type = behaviour.GetType (); type != typeof(MonoBehaviour); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						field.SetValue (behaviour, Remap (field.GetValue (behaviour), copies));
			}
			foreach (Object part in copies.Values)
				if (part is MonoBehaviour)
					((MonoBehaviour)part).Message ("Awake");
			return copy;
		}

		static GameObject Copy (GameObject source, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject (source.name);
			copy.tag = source.tag;
			copies [source] = copy;
			copies [source.transform] = copy.transform;
			foreach (Component part in source.components) {
				if (part is Transform)
					continue;
				Component partCopy = part.Clone ();
				copy.Attach (partCopy);
				copies [part] = partCopy;
			}
			foreach (Transform child in source.transform.children) {
				Transform childCopy = Copy (child.gameObject, copies).transform;
				childCopy.parent = copy.transform;
				childCopy.localPosition = child.localPosition;
				childCopy.localRotation = child.localRotation;
			}
			return copy;
		}

		static object Remap (object value, Dictionary<Object, Object> copies)
		{
			Object part = value as Object;
			if ((object)part != null && copies.ContainsKey (part))
				return copies [part];
			Object[] parts = value as Object[];
			if (parts == null)
				return value;
			Object[] remapped = (Object[])parts.Clone ();
			for (int i = 0; i < parts.Length; i++)
				remapped [i] = (Object)Remap (parts [i], copies);
			return remapped;
		}

		/// <summary>Takes a GameObject or a single component out of the scene after the delay.</summary>
		public static void Destroy (Object obj, float t = 0)
		{
			EngineHost.DestroyLater (obj, t);
		}

		internal virtual void DestroyNow ()
		{
			destroyed = true;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		/// <summary>
		/// Any string is accepted here; Unity throws when a tag not defined in the project is set.
		/// </summary>
		public string tag = "Untagged";

		public GameObject (string name)
		{
			this.name = name;
			Attach (new Transform ());
			scene.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }

		internal void Attach (Component part)
		{
			part.gameObject = this;
			components.Add (part);
		}

		public T AddComponent<T> () where T : Component
		{
			T part = Activator.CreateInstance<T> ();
			Attach (part);
			// Only Awake is sent here; Unity also sends OnEnable.
			if (part is MonoBehaviour)
				(part as MonoBehaviour).Message ("Awake");
			return part;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component part in components)
				if (part is T)
					return (T)part;
			return null;
		}

		public static GameObject Find (string name)
		{
			// Matches the whole name and returns the earliest created match. Unity also reads a
			// name containing / as a hierarchy path and skips inactive objects.
			return scene.Find (o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			// An unknown tag gives null here; Unity throws for a tag not defined in the project.
			return scene.Find (o => o.tag == tag);
		}

		/// <summary>Calls the method, private ones too, on each behaviour of the object.</summary>
		public void SendMessage (string methodName)
		{
			// A missing receiver is silently ignored, while Unity's default logs an error.
			Send (methodName);
		}

		internal void Send (string methodName, params object[] args)
		{
			foreach (Component part in components.ToArray ())
				if (part is MonoBehaviour && part)
					((MonoBehaviour)part).Message (methodName, args);
		}

		/// <summary>Takes the object, its components and its children out of the scene.</summary>
		internal override void DestroyNow ()
		{
			// No OnDestroy is sent to the behaviours here, unlike Unity.
			base.DestroyNow ();
			scene.Remove (this);
			if (transform.parent != null)
				transform.parent.children.Remove (transform);
			foreach (Component part in components)
				part.destroyed = true;
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.DestroyNow ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Animation animation { get { return gameObject.animation; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		internal virtual Component Clone ()
		{
			return (Component)MemberwiseClone ();
		}

		internal override void DestroyNow ()
		{
			base.DestroyNow ();
			gameObject.components.Remove (this);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			EngineHost.Schedule (this, methodName, time, 0);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			EngineHost.Schedule (this, methodName, time, repeatRate);
		}

		/// <summary>Calls a message such as Update or OnCollisionEnter by name, if the script has it.</summary>
		internal void Message (string methodName, params object[] args)
		{
			Type[] types = Array.ConvertAll (args, a => a.GetType ());
			// Parameter types must match exactly, so an OnCollisionEnter declared without its
			// Collision parameter is not called here, unlike Unity.
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, types, null);
			if (method != null)
				method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal override Component Clone ()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Clone ();
			copy.started = false;
			return copy;
		}
	}

	/// <summary>Position and rotation, local to a parent whose children move and turn with it.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public void Translate (Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Rotate (Vector3 eulerAngles)
		{
			localRotation = localRotation * Quaternion.Euler (eulerAngles);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			Rotate (new Vector3 (xAngle, yAngle, zAngle));
		}

		/// <summary>Turns the forward axis toward the target, keeping the world up.</summary>
		public void LookAt (Transform target)
		{
			Vector3 look = target.position - position;
			float flat = (float)Math.Sqrt (look.x * look.x + look.z * look.z);
			if (look.magnitude == 0)
				return;
			rotation = Quaternion.Euler ((float)(-Math.Atan2 (look.y, flat) * 180 / Math.PI), (float)(Math.Atan2 (look.x, look.z) * 180 / Math.PI), 0);
		}
	}
}
