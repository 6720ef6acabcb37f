// The start: plays one level (the argument, 1 when none) as a person would, doing the host's part
// (moving the ball as physics would, delivering the triggers) and printing what the screen shows.
using System;
using System.Collections.Generic;
using UnityEngine;

// Stored before the scene is built, so scripts that read Selected_Level when they start see it.
// int.Parse throws on a non-numeric argument.
PlayerPrefs.SetInt("Selected_Level", args.Length > 0 ? int.Parse(args[0]) : 1);
Game_Scene.Keep_Splash_Objects();
UI_Manager UM = Game_Scene.Build();
Input_Control IC = UM.GetComponent<Input_Control>();
Transform Ball = IC.Ball.transform;
var Shown = new Dictionary<string, string>();

// Steps 0.1 s at a time. Each step moves the ball by velocity × 0.1 unless it is kinematic, runs
// five host frames, then prints only what changed on screen.
void Play (float Seconds)
{
	for (float T = 0; T < Seconds; T += 0.1f)
	{
		if (!IC.Ball.isKinematic)
		{
			Ball.position += IC.Ball.velocity * 0.1f;
		}
		Host.Run(0.1f);
		Show("Screen", UM.T_Shots_Left.text);
		foreach (string Name in new[] { "Canvas_Skip", "Panel_Instructions", "Panel_In_Game_UI", "Panel_Level_Failed", "Panel_Level_Completed", "Canvas_Replay" })
		{
			GameObject Panel = GameObject.Find(Name);
			Show(Name, Panel ? "open" : "closed");
		}
	}
}

void Show (string What, string Now)
{
	// A key seen for the first time reads null, so its first value is always printed.
	if (Shown.GetValueOrDefault(What) != Now)
	{
		Shown[What] = Now;
		Console.WriteLine("[" + What + "] " + Now);
	}
}

void Shoot (float Power, float Seconds)
{
	Console.WriteLine("Shot with power " + Power);
	IC.Power_Slider.value = Power;
	// The release lasts one frame, and Input_Control's Update in the first frame of Play fires the
	// shot.
	Input.Release(0);
	Play(Seconds);
	// Nothing slows the ball, so it is stopped by hand after each shot.
	IC.Ball.velocity = Vector3.zero;
}

Play(8);
Shoot(0.2f, 0.5f);
Console.WriteLine("The ball falls off the track");
Ball.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.FindWithTag("Fall_Detector") });
Play(1);
Console.WriteLine("The ball is back at " + Ball.position);
Shoot(0.5f, 0.5f);
GameObject.Find("Replay_Trigger").SendMessage("OnTriggerEnter", Ball.GetComponent<Collider>());
Play(0.5f);
GameObject.Find("End").SendMessage("OnTriggerEnter", Ball.GetComponent<Collider>());
Play(0.1f);
Console.WriteLine(UM.T_Level_Completed.text + " / " + UM.T_Level_Credits.text + " / " + UM.T_Total_Credits.text);
Play(5);
