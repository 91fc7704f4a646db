using UnityEngine;

public class Steering : MonoBehaviour {
	
	//Static so that CarControlScript can read the joystick angle
	public static float angle;
	
	/// Update is called every frame, if the MonoBehaviour is enabled.
	void Update () 
	{
		angle=0f;
		Rect JoystickArea=guiTexture.GetScreenRect();
		
		for (int i=0; i<Input.touchCount;i++)
		{
			Touch TouchEvent=Input.GetTouch(i);
			
			//A touch held on the joystick steers by its offset from the centre, 35 degrees at either edge
			if(TouchEvent.phase!=TouchPhase.Ended && TouchEvent.phase!=TouchPhase.Canceled && JoystickArea.Contains(TouchEvent.position))
			{
				angle=(TouchEvent.position.x-JoystickArea.center.x)/(JoystickArea.width/2)*35f;
			}
		}
	}
	
}//End of Class
