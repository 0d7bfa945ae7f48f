using UnityEngine;

/// <summary>
/// One T for the whole game: Instance makes the GameObject that holds it on first use and keeps it across scene loads.
/// </summary>
public class GenericSingletonClass<T> : MonoBehaviour where T : Component
{
	private static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				GameObject holder = new GameObject (typeof(T).Name);
				instance = holder.AddComponent<T> ();
				DontDestroyOnLoad (holder);
			}
			return instance;
		}
	}
}
