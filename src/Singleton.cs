using UnityEngine;

/*
 * Base of the scene-wide managers: the first one awake becomes Instance.
 */
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance {
		get {
			if (instance == null)
				instance = (T)FindObjectOfType(typeof(T));
			return instance;
		}
	}

	protected void Awake()
	{
		if (instance == null)
			instance = this as T;
	}
}
