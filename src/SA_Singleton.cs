using UnityEngine;

/// <summary>
/// Base singleton object
/// </summary>
/// 
public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	protected SA_Singleton() {}

	private static T _instance = null;

	private static bool applicationIsQuitting = false;

	/// <summary>
	/// please use Instance, instand of instance
	/// </summary>
	[System.Obsolete("instance is deprectaed, plase use Instance instaed")]
	public static T instance {
		get {
			return Instance;
		}
	}




	/// <summary>
	/// singleton acessor
	/// </summary>
	public static T Instance  {
		get {
			// Once any instance is destroyed or the app quits, this returns null for good, because
			// the flag is never cleared. Callers must handle null.
			if (applicationIsQuitting) {
				return null;
			}


			// Looks the instance up lazily. It uses an existing scene object first and otherwise
			// creates a new GameObject named after the type.
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(T)) as T;

				if (_instance == null) {
					_instance = new GameObject().AddComponent<T>();
					_instance.gameObject.name = _instance.GetType().Name;
				} 
			} 

			return _instance;
		}
	}
	/// <summary>
	/// Has instance.
	/// </summary>
	/// <value><c>true</c> if has instance; otherwise, <c>false</c>.</value>
	public static bool HasInstance {
		get {
			// Only checks the cached field, so this is false until Instance has been read, even if
			// an object already exists in the scene.
			return !IsDestroyed;
		}
	}

	/// <summary>
	/// Is destroyed.
	/// </summary>
	/// <value><c>true</c> if is destoryed; otherwise, <c>false</c>.</value>
	public static bool IsDestroyed {
		get {
			if(_instance == null) {
				return true;
			} else {
				return false;
			}
		}
	}




	protected virtual void OnDestroy() {
		_instance = null;
		applicationIsQuitting = true;
	}


	protected virtual void OnApplicationQuit() {
		_instance = null;
		applicationIsQuitting = true;
	}



}
