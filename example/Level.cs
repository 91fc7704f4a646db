using UnityEngine;

//The host's part: builds a level's scene and its Hud as Unity would load them, and feeds the frames
public class Level
{
	public GameObject Car, Wall, Snow, QuickRepair;
	public CarControlScript Control;
	public WheelCollider[] Wheels = new WheelCollider[4];
	public Transform[] WheelModels = new Transform[4];
	public Transform Camera;
	public GUITexture Forward, Reverse, Brake, Joystick;
	public GUIText Lives;
	
	//Controls: 0 joystick, 1 tilt; level: the loaded level's index
	public Level(int controls, int level)
	{
		//The player's saved settings, as the game's menu stores them
		PlayerPrefs.SetInt("Controls", controls);
		PlayerPrefs.SetInt("SOUND", 1);
		PlayerPrefs.SetInt("Player_hearts", 3);
		Application.LoadLevel(level);
		Input.touches = new Touch[0];
		Input.acceleration = new Vector3();
		
		Application.levels["Hud"] = Hud;
		
		//The car, its wheels and their models
		Car = new GameObject("Car");
		Car.transform.position = new Vector3(0f, 0.6f, 0f);
		Car.AddComponent<Rigidbody>();
		Car.AddComponent<AudioSource>();
		Car.AddComponent<HealthScript>();
		Control = Car.AddComponent<CarControlScript>();
		Control.vehilcleGearsRatio = new float[] { 4f, 2.5f, 1.5f, 1f };
		for (int i = 0; i < 4; i++)
		{
			Wheels[i] = new GameObject("Wheel Collider " + i).AddComponent<WheelCollider>();
			Wheels[i].transform.position = new Vector3(i % 2 == 0 ? -0.8f : 0.8f, 0.5f, i < 2 ? 1.3f : -1.3f);
			Wheels[i].radius = 0.4f;
			Wheels[i].suspensionDistance = 0.2f;
			WheelAlignment model = new GameObject("Wheel " + i).AddComponent<WheelAlignment>();
			model.CurrentCollider = Wheels[i];
			WheelModels[i] = model.transform;
		}
		Control.FrontLeftWheel = Wheels[0];
		Control.FrontRightWheel = Wheels[1];
		Control.RearLeftWheel = Wheels[2];
		Control.RearRightWheel = Wheels[3];
		
		TouchLogic orbit = new GameObject("Main Camera").AddComponent<TouchLogic>();
		orbit.target = Car.transform;
		Camera = orbit.transform;
		new GameObject("Timer").AddComponent<ScoreCounter>();
		Wall = new GameObject("Wall");
		Wall.tag = "Damage";
		Snow = new GameObject("Snow");
		Snow.tag = "Snow";
		
		Engine.Start();
	}
	
	//The Hud level, which CarControlScript loads additively
	void Hud()
	{
		Forward = Texture("Forward", 680, 20, 100, 100);
		Brake = Texture("Brake", 560, 20, 100, 100);
		Reverse = Texture("Reverse", 440, 20, 100, 100);
		Joystick = Texture("Steering", 20, 20, 200, 100);
		Joystick.gameObject.AddComponent<Steering>();
		QuickRepair = Texture("Quick Repair", 350, 200, 100, 60).gameObject;
		QuickRepair.SetActive(false);
		Lives = new GameObject("Lives").AddComponent<GUIText>();
		InGame ui = new GameObject("UI Root (2D)").AddComponent<InGame>();
		ui.LivesText = Lives;
		ui.QuickRepairButton = QuickRepair.guiTexture;
	}
	
	static GUITexture Texture(string name, float x, float y, float width, float height)
	{
		GUITexture texture = new GameObject(name).AddComponent<GUITexture>();
		texture.pixelInset = new Rect(x, y, width, height);
		return texture;
	}
	
	//A touch on a Hud texture, dx pixels right of its centre
	public static Touch On(GUITexture texture, TouchPhase phase, float dx = 0f)
	{
		Rect area = texture.GetScreenRect();
		return new Touch { phase = phase, position = new Vector2(area.center.x + dx, area.center.y) };
	}
	
	public void Frame(float seconds, params Touch[] touches)
	{
		Input.touches = touches;
		Engine.Frame(seconds);
	}
	
	//What the physics reports as the car hits another object
	public void Hit(GameObject other)
	{
		Car.SendMessage("OnCollisionEnter", new Collision(other));
	}
	
	public void SetRpm(float rpm)
	{
		foreach (WheelCollider wheel in Wheels)
		{
			wheel.rpm = rpm;
		}
	}
}
