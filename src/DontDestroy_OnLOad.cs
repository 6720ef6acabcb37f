/*
 * Keeps this GameObject alive across scene loads, starting from its Start.
 */
using UnityEngine;

public class DontDestroy_OnLOad : MonoBehaviour {

	void Start()
	{
		DontDestroyOnLoad(gameObject);
	}

}
