/*
 * While IsActive is set, makes blocks entering this trigger transparent and restores them when
 * they leave. Only objects with both a Renderer and Block_Data are touched.
 */
using UnityEngine;

public class Blocking_Prevention : MonoBehaviour {

	public bool IsActive = false;
	public Material MatSolid, MatTrans;
	public Color ColTrans;

	void OnTriggerEnter(Collider C)
	{
		if (IsActive)
		{
			if (C.gameObject.GetComponent<Renderer>() && C.gameObject.GetComponent<Block_Data>())
			{
				// The color is saved before it is replaced because OnTriggerExit restores from
				// this value. Reading renderer.material gives each block its own material
				// instance.
				C.gameObject.GetComponent<Block_Data>().DefaultColor = C.gameObject.GetComponent<Renderer>().material.color;
				C.gameObject.GetComponent<Renderer>().material.shader = MatTrans.shader;
				C.gameObject.GetComponent<Renderer>().material.color = ColTrans;
			}
		}
	}

	void OnTriggerExit(Collider C)
	{
		if (IsActive)
		{
			if (C.gameObject.GetComponent<Renderer>() && C.gameObject.GetComponent<Block_Data>())
			{
				// The shader is restored before the color, so the saved color is applied under the
				// solid shader.
				C.gameObject.GetComponent<Renderer>().material.shader = MatSolid.shader;
				C.gameObject.GetComponent<Renderer>().material.color = C.gameObject.GetComponent<Block_Data>().DefaultColor;
			}
		}
	}

}
