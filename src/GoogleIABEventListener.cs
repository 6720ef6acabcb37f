/*
 * An empty component whose public constructor does nothing.
 */
using UnityEngine;

public class GoogleIABEventListener : MonoBehaviour {

	public GoogleIABEventListener ()
	{

	}
}
