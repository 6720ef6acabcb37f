/*
 * Collects BoxColliders one at a time every 0.02 s, deactivating each owner so FindObjectOfType
 * moves on to a different one, while Update destroys one collected collider per frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class Destroy_Objects : MonoBehaviour 
{
	public string Obj_Name;
	public BoxCollider Obj;
	public int L;

	public List <BoxCollider> Objs = new List<BoxCollider>(); 

	void Start()
	{
		L = 0;
		Destroy_Component();
	}

	void Update () 
	{
		if (L < Objs.Count)
		{
			// Passing true allows assets to be destroyed as well as scene instances.
			DestroyImmediate(Objs[L], true);
			L++;
		}
		else
		{
			print ("All Components Destroyed");
		}
	}


	void Destroy_Component()
	{
		Obj = FindObjectOfType<BoxCollider>();

		if (Obj)
		{
			print ("Component is being added from : " + Obj.name);
			Objs.Add(Obj);
			Obj.gameObject.SetActive(false);
		}
		else
		{
			CancelInvoke("Destroy_Component");

			print ("Object not found");
			enabled = false;
		}

		Invoke("Destroy_Component", 0.02f);
	}
}
