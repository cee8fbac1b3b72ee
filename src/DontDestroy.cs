using UnityEngine;

/// <summary>
/// Keeps this object alive across scene loads; a scene that holds it and is loaded again adds
/// another copy.
/// </summary>
public class DontDestroy : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {

		DontDestroyOnLoad(transform.gameObject);
	}
}
