/*
 * Records the ball's rotation and the camera's position and rotation at a fixed interval, then
 * plays them back in a loop. Start_Recording_Replay begins sampling through repeated Invoke calls.
 * Stop_Recording_Replay freezes the sample count, and one second later Prepare_Replay parents the
 * ball to the camera, turns off its physics and follow script, and poses frame 0. Play_Replay_Now
 * then steps a shared index through the three parallel lists while Update eases the transforms
 * toward each target, and after the last frame Prepare_Replay runs again to restart playback.
 */
using UnityEngine;
using System.Collections.Generic;

public class Replay_System : MonoBehaviour {

    // General
    public Transform Ball;
    public Transform Cam;

    // Recording data
    public float Frame_Rate;

    /// <summary>
    /// Index of the next sample to play; Prepare_Replay resets it to 0 before each pass.
    /// </summary>
    int Current_Index;
    /// <summary>
    /// Seconds between samples, used both when recording and when playing back, so playback runs at
    /// the recorded pace.
    /// </summary>
    float Frame_Delay;

    // Replay control
    public enum Replay_Status
    {
        NotActive,
        Recording,
        RecordingStopped,
        ReadyToPlay,
        Playing,
        PlayingStopped
    }

    public Replay_Status replayStatus;

    // Ball variables
    Quaternion Target_Ball_Rotation;

    // Cam variables
    Vector3 Target_Cam_Pos;
    Quaternion Target_Cam_Rotation;

    public float Delta_Multiplayer;

	int Max_Frames;
	int Num_frames;


	public GameObject Canvas_Replay;

    List<Quaternion> Ball_Rotation = new List<Quaternion>();
    List<Vector3> Cam_Pos = new List<Vector3>();
    List<Quaternion> Cam_Rotation = new List<Quaternion>();

    void Start()
    {

        // With timeScale 1 and Frame_Rate 30 this gives about 0.033 s per sample; Frame_Rate must
        // be positive for a finite delay.
        Frame_Delay = Time.timeScale / Frame_Rate;
        replayStatus = Replay_Status.NotActive;

    }

    void Update()
    {

        if (replayStatus == Replay_Status.Playing)
        {
            
            Ball.GetComponent<Rigidbody>().isKinematic = true;

            // Each frame closes only part of the gap, scaled by Delta_Multiplayer * deltaTime, so
            // the pose trails the sampled one smoothly instead of jumping.
            Ball.rotation = Quaternion.Lerp(Ball.rotation, Target_Ball_Rotation, Delta_Multiplayer * Time.deltaTime);
            
            Cam.position = Vector3.MoveTowards(Cam.position, Target_Cam_Pos, Delta_Multiplayer * Time.deltaTime);
            Cam.rotation =Quaternion.Lerp(Cam.rotation, Target_Cam_Rotation, Delta_Multiplayer * Time.deltaTime);

        }

        else if (replayStatus == Replay_Status.ReadyToPlay)
        {

            // Snaps straight to frame 0 so playback starts from the first recorded pose.
            Ball.rotation = Target_Ball_Rotation;
            Cam.position = Target_Cam_Pos;
            Cam.rotation = Target_Cam_Rotation;
            
        }
    }

    public void Start_Recording_Replay()
    {
        replayStatus = Replay_Status.Recording;
        Store_Replay_Data();
    }

    void Store_Replay_Data()
    {
		// Caps the buffer at 1000 samples, about 33 seconds at 30 samples per second; past that
		// the method keeps rescheduling but adds nothing.
		if(Num_frames<1000){
			Num_frames++;
	        Ball_Rotation.Add(Ball.rotation);
	        Cam_Pos.Add(Cam.position);
			Cam_Rotation.Add(Cam.rotation);
		}


        if (replayStatus == Replay_Status.Recording)
        {

            // Reschedules only while the status is Recording, so changing the status ends the
            // loop, though a call already scheduled still adds one last sample.
            Invoke("Store_Replay_Data", Frame_Delay);
        }

    }

    public void Stop_Recording_Replay()
    {
        Cam.GetComponent <TrailRenderer>().enabled= false;
        replayStatus = Replay_Status.RecordingStopped;

        // Taken at stop time, so a sample added afterwards by a pending Store_Replay_Data call is
        // never played.
        Max_Frames = Cam_Pos.Count;

        Invoke("Prepare_Replay", 1);
    }

    void Prepare_Replay()
    {
		Canvas_Replay.SetActive (true);
        Cam.GetComponent<Ball_Follow>().enabled = false;
        Ball.SetParent(Cam);
        Ball.GetComponent<SphereCollider>().enabled = false;
        replayStatus = Replay_Status.ReadyToPlay;
        Ball.GetComponent<Rigidbody>().isKinematic =true;
        // Reads index 0; Start_Recording_Replay stores one sample at once, so the lists are
        // non-empty once recording has begun.
        Target_Ball_Rotation = Ball_Rotation[0];
        Target_Cam_Pos = Cam_Pos[0];
        Target_Cam_Rotation = Cam_Rotation[0];
        Current_Index = 0;
        Invoke("Play_Replay", 0.1f);
    }

    void Play_Replay()
    {
        if (Max_Frames > 0)
        {
            Cam.GetComponent<TrailRenderer>().enabled = true;
            Invoke("Play_Replay_Now", 1f);
            replayStatus = Replay_Status.Playing;
            
        }

    }

    void Play_Replay_Now()
    {

        Target_Cam_Pos = Cam_Pos[Current_Index];
        Target_Ball_Rotation = Ball_Rotation[Current_Index];
        Target_Cam_Rotation = Cam_Rotation[Current_Index];

        Current_Index++;
        if (Current_Index < Max_Frames)
        {

            Invoke("Play_Replay_Now", Frame_Delay);
        }
        else
        {
            Invoke("Prepare_Replay", 1);

        }

    }
}
