/*
 * Eases the object's scale toward Max_Scale and then back to 1 on each axis, switching the target
 * every Interval seconds through a self-repeating Invoke.
 */
using UnityEngine;

public class Button_Blink : MonoBehaviour
{
	public float Max_Scale, Interval, Speed;
	private Vector3 Target_Scale;

	void Start()
	{
		Invoke("Change_Target", Interval);
		Target_Scale = Vector3.one * Max_Scale;
	}

	void Change_Target()
	{
		// If Max_Scale is 1, both targets are the same, so the scale never changes.
		if (Target_Scale == Vector3.one)
		{
			Target_Scale = Vector3.one * Max_Scale;
		}
		else
		{
			Target_Scale = Vector3.one;
		}

		Invoke("Change_Target", Interval);
	}

	void Update ()
	{
		transform.localScale = Vector3.Lerp(transform.localScale, Target_Scale, Speed * Time.deltaTime);
	}

}
