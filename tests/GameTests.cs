/*
 * Checks the scripts' rules by building a level through Level and driving frames with chosen
 * touches, tilt, rpm and hits, then asserting wheel torques, steering, gear, pitch, lives,
 * constraints, camera, wheel models, timer and stored best time. xUnit makes a new instance per
 * test, so each starts from a new scene; Time.time is never reset and keeps counting across tests.
 */
using UnityEngine;
using Xunit;

//Each test plays a level's scene as the host builds it, frame by frame through the stand-in's loop
public class GameTests
{
	Level level = new Level(0, 26);
	
	/// <summary>
	/// A Stationary touch at the texture's centre, shifted dx pixels right.
	/// </summary>
	static Touch Held(GUITexture texture, float dx = 0f)
	{
		return Level.On(texture, TouchPhase.Stationary, dx);
	}
	
	/// <summary>
	/// Exact float equality on every one of the four wheels.
	/// </summary>
	void AssertWheels(float motor, float brake)
	{
		foreach (WheelCollider wheel in level.Wheels)
		{
			Assert.Equal(motor, wheel.motorTorque);
			Assert.Equal(brake, wheel.brakeTorque);
		}
	}
	
	[Fact]
	public void ForwardDrivesAllFourWheelsAndBrakeStopsThem()
	{
		level.Frame(0.1f, Held(level.Forward));
		// The test expects a total of 100 split evenly, 25 per wheel.
		AssertWheels(100f / 4f, 0f);
		level.Frame(0.1f, Held(level.Brake));
		AssertWheels(0f, 60f);
		// At (400, 240) this touch lies outside the Forward, Brake, Reverse and Joystick
		// rectangles, so it drives nothing.
		Touch drag = new Touch { phase = TouchPhase.Moved, position = new Vector2(400f, 240f) };
		// A Moved touch on Forward still counts as held.
		level.Frame(0.1f, Level.On(level.Forward, TouchPhase.Moved), drag);
		AssertWheels(25f, 0f);
		level.Frame(0.1f, drag);
		AssertWheels(0f, 0f);
	}
	
	[Fact]
	public void DriveRules()
	{
		Assert.Equal(-0.75f, level.Car.rigidbody.centerOfMass.y);
		level.Car.rigidbody.velocity = new Vector3(0f, 0f, 6f);
		level.Frame(0.1f, Held(level.Reverse));
		AssertWheels(-25f, 0f);
		Assert.Equal(2f, level.Car.rigidbody.drag);
		level.Frame(0.1f);
		AssertWheels(0f, 0f);
		// The Brake rectangle now covers Forward's, so one touch is in both; braking is expected
		// to win.
		level.Brake.pixelInset = level.Forward.pixelInset;
		level.Frame(0.1f, Held(level.Forward));
		AssertWheels(0f, 60f);
	}
	
	[Fact]
	public void JoystickSteersTheFrontWheels()
	{
		//The Hud, loaded after the car, updates after it: the car steers by the joystick a frame later
		level.Frame(0.1f, Held(level.Joystick, 50f));
		level.Frame(0.1f, Held(level.Joystick, 50f));
		// 50 px right of the joystick centre is half its 100 px half-width: 0.5*35 = 17.5; only
		// the front wheels steer.
		Assert.Equal(17.5f, level.Wheels[0].steerAngle);
		Assert.Equal(17.5f, level.Wheels[1].steerAngle);
		Assert.Equal(0f, level.Wheels[2].steerAngle);
		// Two empty frames, because the car reads the joystick angle a frame late.
		level.Frame(0.1f);
		level.Frame(0.1f);
		Assert.Equal(0f, level.Wheels[0].steerAngle);
	}
	
	[Fact]
	public void TiltSteersWithin35DegreesAndHidesTheJoystick()
	{
		// Building a new Level clears the scene the field built, leaving only the tilt-controlled
		// one.
		level = new Level(1, 26);
		Assert.Null(GameObject.Find("Steering"));
		foreach (float tilt in new float[] { 0.2f, 0.6f, -0.6f })
		{
			Input.acceleration = new Vector3(tilt, 0f, 0f);
			level.Frame(0.1f);
			// Expected angle is 100 times the tilt, clamped to ±35: 0.2 gives 20, ±0.6 give ±35.
			Assert.Equal(System.Math.Max(-35f, System.Math.Min(35f, 100f * tilt)), level.Wheels[1].steerAngle, 3);
		}
	}
	
	[Fact]
	public void GearboxShiftsUpPastTopRpmAndDownUnderMinimum()
	{
		level.SetRpm(150f);
		level.Frame(0.1f);
		Assert.Equal(1, level.Control.VehilcleCurrentGear);
		level.SetRpm(30f);
		level.Frame(0.1f);
		Assert.Equal(0, level.Control.VehilcleCurrentGear);
	}
	
	[Fact]
	public void EnginePitchFollowsRpmUpToTwo()
	{
		level.SetRpm(50f);
		level.Frame(0.1f);
		Assert.Equal(0.9f, level.Car.audio.pitch, 4);
		level.SetRpm(300f);
		level.Frame(0.1f);
		Assert.Equal(2f, level.Car.audio.pitch);
	}
	
	[Fact]
	public void CrashCostsALifeAtMostEveryHalfSecond()
	{
		// Crash waits, hits and runs a frame; the later hits come 0.2 s and 0.8 s after the first,
		// and only the later is expected to cost a life.
		Crash(0f);
		Assert.Equal(2, HealthScript.Lifes);
		Assert.True(level.Car.audio.isPlaying);
		Crash(0.1f);
		Assert.Equal("2", level.Lives.text);
		Crash(0.5f);
		Assert.Equal("1", level.Lives.text);
	}
	
	[Fact]
	public void SnowFreezesTheCarUntilQuickRepairPutsItAtTheLevelSpot()
	{
		// SendMessage runs OnCollisionEnter at once, so the checks need no frame.
		level.Hit(level.Snow);
		Assert.Equal(RigidbodyConstraints.FreezeAll, level.Car.rigidbody.constraints);
		Assert.True(level.QuickRepair.activeSelf);
		// InGame hides the button in this same frame.
		level.Frame(0.1f, Level.On(level.QuickRepair.guiTexture, TouchPhase.Began));
		Assert.False(level.QuickRepair.activeSelf);
		level.Frame(0.1f);
		Assert.Equal(RigidbodyConstraints.None, level.Car.rigidbody.constraints);
		Assert.Equal(19.17223f, level.Car.transform.position.x);
	}
	
	[Fact]
	public void TimerRoundsUpAndRollsSixtySecondsIntoAMinute()
	{
		// 0.3 s rounds up to 1 second; 118 more frames of 0.5 s make 59.3 s, which rounds up to 60
		// and rolls into 1:00.
		ScoreCounter.resetTime();
		level.Frame(0.3f);
		Assert.Equal(1f, ScoreCounter.seconds);
		for (int i = 0; i < 118; i++)
		{
			level.Frame(0.5f);
		}
		Assert.Equal(1, ScoreCounter.minutes);
		Assert.Equal(0f, ScoreCounter.seconds);
	}
	
	[Fact]
	public void CameraOrbitsTheTargetOnADragTheOtherWayWhenUpsideDown()
	{
		// The camera starts pitched down 20 degrees, above and behind the car.
		Assert.Equal(20f, level.Camera.eulerAngles.x, 3);
		Assert.True(level.Camera.position.y > 0.6f && level.Camera.position.z < -8f);
		Touch drag = new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(30f, 0f) };
		level.Frame(0.1f, drag);
		// A 30 px drag right turns the yaw by -60, shown in 0..360 as 300.
		Assert.Equal(300f, level.Camera.eulerAngles.y, 2);
		Vector3 before = level.Camera.position;
		level.Car.transform.position += new Vector3(0f, 0f, 5f);
		level.Frame(0.1f);
		Assert.Equal(before.z + 5f, level.Camera.position.z, 3);
		// With the car rolled over, two drags turn yaw by +120, from 300 to 60.
		level.Car.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
		level.Frame(0.1f, drag);
		level.Frame(0.1f, drag);
		Assert.Equal(60f, level.Camera.eulerAngles.y, 2);
	}
	
	[Fact]
	public void WheelModelsSitOnTheGroundOrHangAndTurnWithTheWheel()
	{
		level.SetRpm(10f);
		level.Frame(0.1f, Held(level.Joystick, 50f));
		level.Frame(0.1f, Held(level.Joystick, 50f));
		Transform model = level.WheelModels[0];
		// Expected: the collider's ground hit at 0 plus the 0.4 radius.
		Assert.Equal(0.4f, model.position.y, 4);
		Assert.Equal(17.5f, model.eulerAngles.y, 3);
		Assert.Equal(6f, model.eulerAngles.x, 3);
		// From y 2 the ground is out of the 0.6 reach; the model is expected to hang at 2 minus
		// the 0.2 suspension distance.
		level.Wheels[0].transform.position = new Vector3(0f, 2f, 0f);
		level.Frame(0.1f);
		Assert.Equal(1.8f, model.position.y, 4);
	}
	
	void Crash(float after)
	{
		level.Frame(after);
		level.Hit(level.Wall);
		level.Frame(0.1f);
	}
	
	[Fact]
	public void LastLifeRestartsTheTimer()
	{
		// Three crashes 3 s apart spend all three lives.
		for (int i = 0; i < 3; i++)
		{
			Crash(3f);
		}
		Assert.Equal(0, HealthScript.Lifes);
		level.Frame(0.1f);
		Assert.Equal(0, ScoreCounter.minutes);
		Assert.True(ScoreCounter.seconds <= 1f);
	}
	
	[Fact]
	public void BestTimeIsStoredWhenNoneIsOrWhenBeaten()
	{
		// The stored value reads as minutes plus seconds/100: 2:40 is 2.40 and stored because none
		// is, 2:05 beats it as 2.05, and 2:50 does not.
		PlayerPrefs.DeleteKey("Level 26");
		foreach (float seconds in new float[] { 40f, 5f, 50f })
		{
			ScoreCounter.minutes = 2;
			ScoreCounter.seconds = seconds;
			ScoreCounter.saveScore();
		}
		Assert.Equal(2.05f, PlayerPrefs.GetFloat("Level 26"));
	}
}
