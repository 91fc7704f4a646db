// Plain stand-in for the Unity engine (not rebuilt here): the physics, sound and Hud components the scripts call.
// Nothing here drives wheel rpm or the car's velocity: the host sets those, as the physics would.
namespace UnityEngine
{
	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }
	
	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
		public Vector3 velocity;
		public float drag;
		public RigidbodyConstraints constraints;
	}
	
	public struct WheelHit
	{
		public Vector3 point;
	}
	
	public class WheelCollider : Component
	{
		public float motorTorque, brakeTorque, steerAngle, rpm;
		public Vector3 center;
		public float radius = 0.5f;
		public float suspensionDistance = 0.3f;
		
		//Whether the wheel touches the ground, and where
		public bool GetGroundHit(out WheelHit hit)
		{
			RaycastHit ray;
			bool grounded = Physics.Raycast(transform.TransformPoint(center), -transform.up, out ray, suspensionDistance + radius);
			hit = new WheelHit { point = ray.point };
			return grounded;
		}
	}
	
	public struct RaycastHit
	{
		public Vector3 point;
	}
	
	//The ground is flat at height 0
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			float t = direction.y == 0f ? -1f : -origin.y / direction.y;
			if (t < 0f || t * direction.magnitude > distance)
			{
				return false;
			}
			hit.point = origin + direction * t;
			return true;
		}
	}
	
	public class AudioSource : Component
	{
		public float pitch = 1f;
		public bool isPlaying;
		
		public void Play()
		{
			isPlaying = true;
		}
	}
	
	//A Hud texture: pixelInset is its rectangle on the screen
	public class GUITexture : Component
	{
		public Rect pixelInset;
		
		public Rect GetScreenRect()
		{
			return pixelInset;
		}
	}
	
	public class GUIText : Component
	{
		public string text;
	}
	
	public class Collision
	{
		public GameObject gameObject { get; private set; }
		
		public Collision(GameObject other)
		{
			gameObject = other;
		}
	}
}
