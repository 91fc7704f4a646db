using UnityEngine;

public class TouchLogic : MonoBehaviour {
	
	//to be viewed true to enable Calling OnStart Once;
	public static bool OneTimeRun = false;
	
	//Target to follow
	public Transform target;
	
	//temp varibles
	private float x;
	private float y;
	
	/// <summary>
	/// Camera distance from target.
	/// </summary>
	public float distance = 10.0f;
	
	/// <summary>
	/// Sensitive to moving
	/// </summary>
	public float xSpeed = 50.0f;
	
	/// <summary>
	/// Sensitive to moving
	/// </summary>
	public float ySpeed = 120.0f;
	
	/// <summary>
	/// Check weather moving the phone or not
	/// </summary>
	public static bool isMoving;
	
	/// <summary>
	/// Last target(player) position
	/// </summary>
	private Vector3 lastPosition;
	
	/// <summary>
	/// To Save Rotation For Next Rotation
	/// </summary>
	public float Rotationvalue;
	
	
	private float intervel;
	
	public int xsign = 1;
	
	void Start(){
		
		OneTimeRun = true;
										   
		Vector3 euler = transform.eulerAngles;
		// Rotationvalue offsets the starting yaw around the target.
		x = euler.y + Rotationvalue;
		y = euler.x;

		//calculated the rotation of the obj coresponding to the weel tracker obj
		Quaternion rotation = Quaternion.Euler(20, x, 0);
		
		// calculated the position of the main camera below and behind the weel tracker obj
		Vector3 position = rotation * new Vector3(0.0f, 1.2f, -distance) + target.position;

		//later on this position and rotation are combine to the main camera
		transform.rotation = rotation;
		transform.position = position;
		
		lastPosition = target.position;
		

	}
	
	/// Rotates the camera horizontally around the target following touch drags
	void LateUpdate () 
	{			
		var cameraUp = transform.TransformDirection(Vector3.up);
        var targetUp = target.TransformDirection(Vector3.up);
		// When the camera and target up axes point opposite ways the horizontal drag direction is
		// flipped so the orbit still follows the finger.
		if(Vector3.Dot(cameraUp, targetUp) < 0)
                {
                        xsign=-2;
                }else{
                       xsign=2;
                }
		
		// A drag turns the camera round the target; it follows the target every frame, drag or not.
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Moved)
			{
				// The 0.02 factor scales finger movement in pixels to degrees; with xSpeed 50 and
				// xsign 2 each pixel turns the camera 2 degrees.
				x -= xsign*touch.deltaPosition.x * xSpeed * 0.02f;
				y -= touch.deltaPosition.y * ySpeed * 0.02f;
			}
		}
		
		//calculated the rotation of the obj coresponding to the weel tracker obj
		Quaternion rotation = Quaternion.Euler(20, x, 0);
		
		//calculates the position of the main camera wchich is below and din behind the weelTracker obj
		Vector3 position = rotation * new Vector3(0.0f, 1.2f, -distance) + target.position;
		
		//combining rotation and position variable to the main camera
		transform.rotation = rotation;
		transform.position = position;
	}
}
