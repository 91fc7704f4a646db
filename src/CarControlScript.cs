using UnityEngine;

public class CarControlScript : MonoBehaviour {
	
	//Declare Variable
	public bool EnableTouch;
	
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;
	
	public GUITexture forwardControl;
	public GUITexture reverseControl;
	public GUITexture brakeControl;
	
	public float VehicleTorque = 100f;
	public float TopRPM = 500f;
	public float MinmumRPM = 100f;
	
	public float MassValueMobile =-0.75f;
    public float MassValueEditor =-1f;
	
	public float[] vehilcleGearsRatio;
	public int VehilcleCurrentGear;
	
	
	private float  CurrentRPM;
	
	public int InputControl;
	
	private int Movevehicle;
	
	
	
	/// Awake is used to initialize any variables or game state before the game starts.
	///
	/// Awake is called only once during the lifetime of the script instance.
	/// Awake is always called before any Start functions.
	/// 
	/// AWAKE VERSUS START: Use Awake to set up references between scripts, and use Start to pass any information back and forth. 
	/// It is good coding practice to give associate scripts references in the Awake function
	void Awake () 
	{
		// Touch is forced on here, so the editor branch and MassValueEditor are reached only if
		// this line changes.
		EnableTouch = true;
		Application.LoadLevelAdditive("Hud");
		
		//Centre of mass of the car as per true set-ups
		if(EnableTouch)
		{
			Input.multiTouchEnabled = true;
         	rigidbody.centerOfMass = new Vector3(rigidbody.centerOfMass.x,MassValueMobile,rigidbody.centerOfMass.z);
		}
		else
		{
			rigidbody.centerOfMass = new Vector3(rigidbody.centerOfMass.x,MassValueEditor,rigidbody.centerOfMass.z);
		}
		//Getting value for input control style
		InputControl=PlayerPrefs.GetInt("Controls",0);
	}
	
	/// Start is called on the frame when a script is enabled just before any of the Update methods is called the first time.
	void Start () 
	{
		//Instaciating halper GUI textures buttons and joystick
		if(forwardControl == null)
		{
			forwardControl = GameObject.Find("Forward").guiTexture;
		}
		
		if(reverseControl == null)
		{
			reverseControl = GameObject.Find("Reverse").guiTexture;
		}
		
		if(brakeControl == null)
		{
			brakeControl = GameObject.Find("Brake").guiTexture;
		}
        //Disable gui if user selecting a mobile accelerometer input Control
		if(InputControl==1)
		{
			// Throws if the loaded Hud has no object named Steering.
			GameObject.Find("Steering").SetActive(false);				
		}
	}
		
	/// Update is called every frame, if the MonoBehaviour is enabled.
	void Update () 
	{
		
		//For Touch screen control
		Movevehicle=0;
		for (int i=0; i<Input.touchCount;i++)
		{
			
			// Movevehicle starts at 0 each frame and a finger on a button sets it, moving or not;
			// with several fingers on buttons the last touch in the list decides, and a lifted
			// finger resets it.
			Touch TouchEvent=Input.GetTouch(i);
			
			//To Check Touch Phase Began(Touching the Screen) or OnGoign(Still Touching the Screen)
			if(TouchEvent.phase==TouchPhase.Began || TouchEvent.phase == TouchPhase.Stationary || TouchEvent.phase == TouchPhase.Moved)
			{
				Debug.Log("Here1");
				//To Check Weather Fwd Control has been Touch or not
               if(forwardControl.GetScreenRect().Contains(TouchEvent.position))
				{
					Debug.Log("Here2");
					
					Movevehicle=1;
					
					FrontLeftWheel.brakeTorque=0f;
					FrontRightWheel.brakeTorque=0f;
					RearLeftWheel.brakeTorque=0f;
					RearRightWheel.brakeTorque=0f;
				}
				
               // Brake is tested after forward, so a touch inside both rectangles ends with brakes
               // on and no drive.
               if(brakeControl.GetScreenRect().Contains(TouchEvent.position))
				{
					
					Movevehicle=0;
					
					FrontLeftWheel.brakeTorque=60f;
					FrontRightWheel.brakeTorque=60f;
					RearLeftWheel.brakeTorque=60f;
					RearRightWheel.brakeTorque=60f;
				}
               if(reverseControl.GetScreenRect().Contains(TouchEvent.position))
				{
					Movevehicle=-1;
					
					
					FrontLeftWheel.brakeTorque=0f;
					FrontRightWheel.brakeTorque=0f;
					RearLeftWheel.brakeTorque=0f;
					RearRightWheel.brakeTorque=0f;
				}
			}
			else //If Touch Did Not Occur
			{
				Movevehicle=0;
			}
			
		}
		
		
		// Drag grows with speed; at 9 units per second drag is 3, which caps top speed.
		rigidbody.drag=rigidbody.velocity.magnitude/3;	
		
		// Average of all four wheel rpm scaled by the current gear ratio; e.g. wheels at 200 rpm
		// in a gear of ratio 2 give 400, which ShiftGearUpDown compares against TopRPM and
		// MinmumRPM.
		CurrentRPM= (FrontLeftWheel.rpm+FrontRightWheel.rpm+RearRightWheel.rpm+RearLeftWheel.rpm)/4 * vehilcleGearsRatio[VehilcleCurrentGear];
		
		ShiftGearUpDown();
				
		if(PlayerPrefs.GetInt("SOUND")==1)
		{
			// Pitch runs from 0.5 at idle upward with engine speed and is clamped to 2 below.
			audio.pitch=Mathf.Abs(CurrentRPM/TopRPM)+0.5f;
		
			if(audio.pitch>2)
			{
				audio.pitch=2.0f;
			}
		}
        //If MOBILE ENABLE
		Debug.Log(EnableTouch);
		if(EnableTouch)
		{
			// Torque is divided by the gear ratio, so a higher ratio gives less push; with 100
			// torque and ratio 2 each wheel gets 50 times Movevehicle (1, 0 or -1).
			FrontLeftWheel.motorTorque=VehicleTorque/vehilcleGearsRatio[VehilcleCurrentGear] *Movevehicle;
			FrontRightWheel.motorTorque=VehicleTorque/vehilcleGearsRatio[VehilcleCurrentGear] *Movevehicle;
			RearRightWheel.motorTorque=VehicleTorque/vehilcleGearsRatio[VehilcleCurrentGear] *Movevehicle;
			RearLeftWheel.motorTorque=VehicleTorque/vehilcleGearsRatio[VehilcleCurrentGear] *Movevehicle;
			
			if(InputControl==0)//IF user selecting Joystick Input
			{
				FrontLeftWheel.steerAngle=Steering.angle;
				FrontRightWheel.steerAngle=Steering.angle;
			}
			else if(InputControl==1)//IF user selecting Accelerometer Input
			{
				FrontLeftWheel.steerAngle=100.0f*Input.acceleration.x;
				FrontRightWheel.steerAngle=100.0f*Input.acceleration.x;
				
				// Tilt is scaled by 100, so a tilt of 0.35 already reaches the 35 degree steering
				// limit on either side.
				if(FrontLeftWheel.steerAngle>35 && FrontRightWheel.steerAngle>35)
				{
					FrontLeftWheel.steerAngle=35f;
					FrontRightWheel.steerAngle=35f;
				}
				if(FrontLeftWheel.steerAngle<-35 && FrontRightWheel.steerAngle<-35)
				{
					FrontLeftWheel.steerAngle=-35f;
					FrontRightWheel.steerAngle=-35f;
				}
			}
		}
		else//FOR EDITOR
		{
			FrontLeftWheel.motorTorque=VehicleTorque/vehilcleGearsRatio[VehilcleCurrentGear] * Input.GetAxis("Vertical");
			FrontRightWheel.motorTorque=VehicleTorque/vehilcleGearsRatio[VehilcleCurrentGear] * Input.GetAxis("Vertical");
			RearRightWheel.motorTorque=VehicleTorque/vehilcleGearsRatio[VehilcleCurrentGear] * Input.GetAxis("Vertical");
			RearLeftWheel.motorTorque=VehicleTorque/vehilcleGearsRatio[VehilcleCurrentGear] * Input.GetAxis("Vertical");
			
			FrontLeftWheel.steerAngle=30.0f * Input.GetAxis("Horizontal");
			FrontRightWheel.steerAngle=30.0f * Input.GetAxis("Horizontal");
		}
		
		
	}
	
	
	//Shift Gear According To RPM
	void ShiftGearUpDown()
	{
		
		//Shift Up
		if(CurrentRPM >= TopRPM)
		{
			int NextGear=VehilcleCurrentGear;
			
			// Picks the lowest gear whose front-left wheel rpm stays below TopRPM; if none does,
			// the gear is kept.
			for(int i=0; i < vehilcleGearsRatio.Length; i++)
			{
				if(FrontLeftWheel.rpm * vehilcleGearsRatio[i] < TopRPM)
				{
					NextGear=i;
					break;
				}
				
			}
			
			VehilcleCurrentGear=NextGear;
		}
		

		//ShiftDown
		if(CurrentRPM <= MinmumRPM)
		{
			int NextGear=VehilcleCurrentGear;
			
			// Picks the highest gear whose scaled rpm exceeds MinmumRPM; if none does, the gear is
			// kept.
			for(int i=vehilcleGearsRatio.Length-1; i >= 0; i--)
			{
				if(FrontLeftWheel.rpm * vehilcleGearsRatio[i] > MinmumRPM)
				{
					NextGear=i;
					break;
				}
				
			}
			
			VehilcleCurrentGear=NextGear;
		}
	}
	
	
	
}//End of CLass
