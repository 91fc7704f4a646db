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
	
	void Crash(float after)
	{
		level.Frame(after);
		level.Hit(level.Wall);
		level.Frame(0.1f);
	}
	
	[Fact]
	public void LastLifeRestartsTheTimer()
	{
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
