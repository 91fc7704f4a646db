using UnityEngine;
using System.Collections;

public class WheelAlignment : MonoBehaviour {
	
	public WheelCollider CurrentCollider;
	private float WheelRotation;
	
	/// Update is called every frame, if the MonoBehaviour is enabled.
	void Update () 
	{
		//A collection of data about a single hit is stored in a RaycastHit structure. This includes the impact, normal at impact and distance from origin.
		RaycastHit WheelHit;
		
		//Calculating Current Position by transforming point from world Space
		Vector3 CurrentPosition = CurrentCollider.transform.TransformPoint(CurrentCollider.center);
		
		//Projects a ray against all colliders in the scene. if it hits Any then it will be stored in WH eelHit
		if(Physics.Raycast(CurrentPosition,-CurrentCollider.transform.up,out WheelHit,CurrentCollider.suspensionDistance+CurrentCollider.radius))
		{
			//If Hit then lock that CurrentPositon as GameObject Position
			transform.position=WheelHit.point + CurrentCollider.transform.up *CurrentCollider.radius;
		}
		else
		{
			//If Not Hit then locate gameobject maximum downward posiiton
			transform.position=CurrentPosition - CurrentCollider.transform.up*CurrentCollider.suspensionDistance;
		}
		
		//Forward normalized vector of rotation.
		transform.rotation=CurrentCollider.transform.rotation * Quaternion.Euler(WheelRotation, CurrentCollider.steerAngle, 0);
		
		// rpm times 6 turns revolutions per minute into degrees per second (360/60), so 10 rpm
		// adds 60 degrees each second.
		WheelRotation+=CurrentCollider.rpm*6*Time.deltaTime;
		
		UnityEngine.WheelHit GroundHitData;
		CurrentCollider.GetGroundHit(out GroundHitData);
	}
	
}//End of Class
