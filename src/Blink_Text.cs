/*
 * Pulses a Text color back and forth between Min_Col and Max_Col once Start_Blink is called, and
 * sets it to Col_Blank when Stop_Blink is called. The component turns itself off in Start, so
 * Update does no work until Start_Blink turns it back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class Blink_Text : MonoBehaviour {

	public Color Max_Col, Min_Col, Col_Blank;
	public bool Start_On_Start = false; 
	public float Speed;

	private Text Txt;

	private bool Activate = false;
	public int Dir = 0;

	void Start () 
	{
		enabled = false;
		Txt = GetComponent<Text>();
		Txt.color = Col_Blank;

		if (Start_On_Start)
		{
			Start_Blink ();
		}
	}
	
	void Update ()
	{
		if (Activate)
		{
			if (Dir == 0)
			{
				Txt.color = Color.Lerp (Txt.color, Max_Col, Speed * Time.deltaTime);
				// Lerp only approaches its target, so the direction flips once alpha is within
				// 0.05 of it; for example, a Max_Col alpha of 1 flips at 0.95.
				if (Txt.color.a >= (Max_Col.a - 0.05f))
				{
					Dir = 1;
				}
			}
			else
			{
				Txt.color = Color.Lerp (Txt.color, Min_Col, Speed * Time.deltaTime);
				if (Txt.color.a <= (Min_Col.a + 0.05f))
				{
					Dir = 0;
				}
			}
		}

	}

	public void Start_Blink()
	{
		Dir = 0;
		enabled = true;
		// Starting from Min_Col makes each blink begin at the dim end.
		Txt.color = Min_Col;

		Activate = true;
	}

	public void Stop_Blink()
	{
		enabled = false;
		Activate = false;
		Txt.color = Col_Blank;
	}
}
