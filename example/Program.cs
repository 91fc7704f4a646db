/*
 * Plays level 26 with the controls picked by the first argument, steering by joystick or tilt,
 * then drives it through a fixed script: throttle at rising rpm, steering, brake, reverse, crashes
 * into the wall, a jump, a snow landing with Quick Repair, a camera drag and a long idle run
 * before the score is saved. Each step sets the touches through Level.Frame, and Report prints the
 * state the scripts left on the shared level's wheels, car, Hud and static counters.
 */
using System;
using UnityEngine;

//Plays a short run of a level as the player and the physics would, and prints what the scripts computed after each step
public static class Program
{
	static Level level;
	
	public static void Main(string[] args)
	{
		//Controls: 0 joystick (default), 1 tilt
		int controls = args.Length > 0 ? int.Parse(args[0]) : 0;
		// The index also names the stored best time that Report reads, "Level 26".
		level = new Level(controls, 26);
		Report("Level " + Application.loadedLevel + " started, controls " + controls + ", centre of mass " + level.Car.rigidbody.centerOfMass);
		
		// One touch at the Forward texture's centre, reused every frame; Stationary counts as
		// held.
		Touch forward = Level.On(level.Forward, TouchPhase.Stationary);
		for (int rpm = 0; rpm <= 600; rpm += 150)
		{
			level.SetRpm(rpm);
			level.Car.rigidbody.velocity = new Vector3(0f, 0f, rpm * 0.03f);
			level.Frame(0.1f, forward);
			Report("Forward held, wheels at " + rpm + " rpm");
		}
		
		if (controls == 0)
		{
			//The car steers by the joystick a frame after the Hud reads it
			for (int frame = 0; frame < 2; frame++)
			{
				// The joystick rectangle starts at x 20 and is 200 wide, so its centre is 120; a
				// touch at 180 gives Steering (180-120)/100*35 = 21 degrees.
				level.Frame(0.1f, forward, Level.On(level.Joystick, TouchPhase.Stationary, 60f));
			}
			Report("Joystick pushed right");
		}
		else
		{
			Input.acceleration = new Vector3(0.6f, 0f, 0f);
			level.Frame(0.1f, forward);
			Report("Phone tilted right, Steering shown: " + (GameObject.Find("Steering") != null));
		}
		
		level.SetRpm(40);
		level.Car.rigidbody.velocity = new Vector3();
		level.Frame(0.1f, Level.On(level.Brake, TouchPhase.Began));
		Report("Brake");
		level.SetRpm(-40);
		level.Frame(0.1f, Level.On(level.Reverse, TouchPhase.Stationary));
		Report("Reverse");
		
		// The second hit comes 0.1 s after the first.
		level.Hit(level.Wall);
		level.Frame(0.1f);
		level.Hit(level.Wall);
		level.Frame(0.1f);
		Report("Two crashes within half a second, crash sound played: " + level.Car.audio.isPlaying);
		// Each pass waits 0.6 s before the next hit.
		for (int crash = 0; crash < 2; crash++)
		{
			level.Frame(0.5f);
			level.Frame(0.1f);
			level.Hit(level.Wall);
			level.Frame(0.1f);
			Report("Crash again later");
		}
		
		// Raising every collider 2 puts its ray origin at 2.5, beyond the 0.6 reach (0.2
		// suspension plus 0.4 radius) of the flat ground at 0; lowering by 2 restores it.
		foreach (float lift in new float[] { 2f, -2f })
		{
			foreach (WheelCollider wheel in level.Wheels)
			{
				wheel.transform.position += new Vector3(0f, lift, 0f);
			}
			level.Frame(0.1f);
			Report(lift > 0f ? "Jumped: no ground in reach of the wheels" : "Landed");
		}
		
		level.Hit(level.Snow);
		level.Frame(0.1f);
		Report("Landed on snow, Quick Repair shown: " + level.QuickRepair.activeSelf);
		level.Frame(0.1f, Level.On(level.QuickRepair.guiTexture, TouchPhase.Began));
		// One more frame before reading the result, as the tests do before checking the repair.
		level.Frame(0.1f);
		Report("Quick Repair tapped, shown: " + level.QuickRepair.activeSelf);
		
		// The point lies inside the Quick Repair rectangle, but that button is hidden again and
		// the phase is Moved, so InGame ignores it.
		level.Frame(0.1f, new Touch { phase = TouchPhase.Moved, position = new Vector2(400f, 240f), deltaPosition = new Vector2(30f, 0f) });
		Report("Dragged 30 pixels right");
		
		// 130 frames of 0.5 s: 65 seconds.
		for (int frame = 0; frame < 130; frame++)
		{
			level.Frame(0.5f);
		}
		Report("A minute later");
		ScoreCounter.saveScore();
		Report("Level finished");
	}
	
	/// <summary>
	/// PlayerPrefs.GetFloat gives 0 while no best time is stored.
	/// </summary>
	static void Report(string step)
	{
		Console.WriteLine("== " + step);
		foreach (WheelCollider wheel in level.Wheels)
		{
			Console.WriteLine("  " + wheel.gameObject.name + ": motor " + wheel.motorTorque + ", brake " + wheel.brakeTorque + ", steer " + wheel.steerAngle);
		}
		Console.WriteLine("  gear " + level.Control.VehilcleCurrentGear + ", pitch " + level.Car.audio.pitch + ", drag " + level.Car.rigidbody.drag);
		Console.WriteLine("  lives " + HealthScript.Lifes + ", lives text '" + level.Lives.text + "', constraints " + level.Car.rigidbody.constraints + ", car at " + level.Car.transform.position);
		Console.WriteLine("  camera at " + level.Camera.position + ", wheel models at " + string.Join(" ", Array.ConvertAll(level.WheelModels, m => m.position.ToString())));
		Console.WriteLine("  timer " + ScoreCounter.minutes + ":" + ScoreCounter.seconds + ", best time stored " + PlayerPrefs.GetFloat("Level " + Application.loadedLevel));
	}
}
