using UnityEngine;
using UnityEngine.UI;

public class Blink_Text : MonoBehaviour {

	public Color Max_Col, Min_Col, Col_Blank;
	public bool Start_On_Start = false; 
	public float Speed;

	private Text Im;

	private bool Activate = false;
	public int Dir = 0;

	void Start () 
	{
		enabled = false;
		Im = GetComponent<Text>();
		Im.color = Col_Blank;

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
				Im.color = Color.Lerp (Im.color, Max_Col, Speed * Time.deltaTime);
				if (Im.color.a >= (Max_Col.a - 0.05f))
				{
					Dir = 1;
				}
			}
			else
			{
				Im.color = Color.Lerp (Im.color, Min_Col, Speed * Time.deltaTime);
				if (Im.color.a <= (Min_Col.a + 0.05f))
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
		Im.color = Min_Col;

		Activate = true;
	}

	public void Stop_Blink()
	{
		enabled = false;
		Activate = false;
		Im.color = Col_Blank;
	}
}
