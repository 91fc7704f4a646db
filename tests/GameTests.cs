using UnityEngine;
using Xunit;

//Each test plays a level's scene as the host builds it, frame by frame through the stand-in's loop
public class GameTests
{
	Level level = new Level(0, 26);
	
	static Touch Held(GUITexture texture, float dx = 0f)
	{
		return Level.On(texture, TouchPhase.Stationary, dx);
	}
	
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
		AssertWheels(100f / 4f, 0f);
		level.Frame(0.1f, Held(level.Brake));
		AssertWheels(0f, 60f);
	}
}
