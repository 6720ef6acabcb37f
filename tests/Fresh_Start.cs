using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program afresh: an empty scene, no saved data, billing unpaid.
public abstract class Fresh_Start
{
	protected StringWriter Output = new StringWriter();

	protected Fresh_Start ()
	{
		// Host, PlayerPrefs, Billing and Ad are shared static state, so parallel runs are off and
		// every test resets them here.
		Host.Clear();
		PlayerPrefs.DeleteAll();
		Billing.Paid = false;
		Ad.Asked.Clear();
		Application.isEditor = false;
		// Captured console output lets tests check logged sounds and opened links.
		System.Console.SetOut(Output);
	}

	// The example's game scene at the given level, past the start of its intro.
	protected static UI_Manager Level (int N)
	{
		PlayerPrefs.SetInt("Selected_Level", N);
		Game_Scene.Keep_Splash_Objects();
		UI_Manager UM = Game_Scene.Build();
		// 0.6 s gets past the start of the intro.
		Host.Run(0.6f);
		return UM;
	}

	protected static void Shoot (Input_Control IC, float Power)
	{
		IC.Power_Slider.value = Power;
		Input.Release(0);
		Host.Run(Host.Frame);
	}

	protected static void Ball_Enters (string Trigger, Input_Control IC)
	{
		GameObject.Find(Trigger).SendMessage("OnTriggerEnter", IC.Ball.GetComponent<Collider>());
	}

	protected static bool Near (Vector3 A, Vector3 B)
	{
		// Allows 0.01 for floating point drift.
		return (A - B).magnitude < 0.01f;
	}
}
