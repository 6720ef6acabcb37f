/*
 * While Set_Mat is ticked, each edit-mode update gives Mat to every active MeshRenderer on this
 * object and its children.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Assign_Materials : MonoBehaviour 
{
	public MeshRenderer[] Objs;
	public bool Set_Mat;
	public Material Mat;

	void Update () 
	{
		if (Set_Mat)
		{
			Objs = GetComponentsInChildren<MeshRenderer>();

			foreach (MeshRenderer Ren in Objs)
			{
				Ren.material = Mat;
			}
		}
	}
}
