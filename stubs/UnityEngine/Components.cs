// Stand-in for the Unity engine: the built-in components the scripts use. There is no physics
// solver and no renderer: a rigidbody only moves by its velocity, and animation only keeps the
// clip and flags it was given.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, VelocityChange }

	/// <summary>A body of mass 1. Forces are added to the velocity at the host's next step.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public bool isKinematic;
		// There is no ground to stand on here, so bodies start without gravity.
		public bool useGravity;
		public bool detectCollisions = true;
		internal Vector3 force;

		public void AddForce (Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (mode == ForceMode.VelocityChange)
				velocity += force;
			else
				this.force += force;
		}

		public void AddRelativeForce (Vector3 force, ForceMode mode)
		{
			AddForce (transform.rotation * force, mode);
		}

		/// <summary>
		/// Pushes the body away from an explosion centre lowered by upwardsModifier, fading to
		/// nothing at the radius.
		/// </summary>
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 away = transform.position - (explosionPosition + Vector3.down * upwardsModifier);
			float distance = away.magnitude;
			if (distance > 0 && distance <= explosionRadius)
				AddForce (away / distance * explosionForce * (1 - distance / explosionRadius));
		}
	}

	public class ConstantForce : Component
	{
		public Vector3 force;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	}

	public enum WrapMode { Default, Once, Loop }

	public class AnimationState
	{
		public WrapMode wrapMode;
		public float speed = 1;
	}

	public class Animation : Component
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		public WrapMode wrapMode;

		/// <summary>Stand-in only: the clip CrossFade last started, for the host to read.</summary>
		public string currentClip { get; private set; }

		public AnimationState this [string name] {
			get {
				if (!states.ContainsKey (name))
					states [name] = new AnimationState ();
				return states [name];
			}
		}

		public void CrossFade (string animation)
		{
			currentClip = animation;
		}

		internal override Component Clone ()
		{
			Animation copy = (Animation)base.Clone ();
			copy.states = new Dictionary<string, AnimationState> ();
			return copy;
		}
	}

	public class Animator : Component
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public bool GetBool (string name)
		{
			bool value;
			bools.TryGetValue (name, out value);
			return value;
		}

		public void SetBool (string name, bool value)
		{
			bools [name] = value;
		}

		internal override Component Clone ()
		{
			Animator copy = (Animator)base.Clone ();
			copy.bools = new Dictionary<string, bool> (bools);
			return copy;
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}
}
