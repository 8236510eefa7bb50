using UnityEngine;

/// <summary>
/// Base of the game's one-of-a-kind managers: Instance is the live T in the scene, else a new
/// object named after T that holds one.
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour
{
		static T instance;

		public static T Instance {
				get {
						if (instance == null) {
								instance = new GameObject (typeof(T).Name).AddComponent<T> ();
						}
						return instance;
				}
		}

		protected void Awake ()
		{
				instance = this as T;
		}
}
