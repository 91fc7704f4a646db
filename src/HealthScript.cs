using UnityEngine;
using System.Collections;

public class HealthScript : MonoBehaviour {
	
	private bool NextCollision;
	
	//Static So that we can use this scorem from any script
	public static int Lifes=20;
	
	//Qiuck Repair Button on UI
	public static bool QuickRepairCar;
	
	
	
	/// Awake is used to initialize any variables or game state before the game starts.
	///
	/// Awake is called only once during the lifetime of the script instance.
	/// Awake is always called before any Start functions.
	/// 
	/// AWAKE VERSUS START: Use Awake to set up references between scripts, and use Start to pass any information back and forth. 
	/// It is good coding practice to give associate scripts references in the Awake function
	void Awake () 
	{
		
		
	}
	void Start()
	{
		NextCollision=false;
		// Replaces the static default of 20 with the saved count, which is 0 when the key was
		// never stored.
		Lifes=PlayerPrefs.GetInt("Player_hearts");
	}
	
	//For Collision Detection
	void OnCollisionEnter(Collision collision)
	{
		//If Colided with Damage Tag GameOBject(Wall) and NextCollision is False decrement one life frmom player life;
		if(collision.gameObject.tag == "Damage" && !NextCollision)
		{
			// Blocks further life loss until DelayToLoad clears it half a second later, so one
			// crash bouncing on a wall costs one life.
			NextCollision = true;
			
			//Decrement Life
			Lifes-- ;
			
			InGame.RunOnce = true;
			
			if(PlayerPrefs.GetInt("SOUND")==1)
			{
				audio.Play();
			}
			//If Lifes become zero 
			if(Lifes==0)
			{
				
				ScoreCounter.resetTime();
			}
			StartCoroutine(DelayToLoad());
			
		}
		//IF Collied with Snow,Sandy,pIT-> Tag GameObject then , show Quick Repair in UI
		else if(collision.gameObject.tag == "Snow")
		{
			//Fixing Vehicle Body Posiin;
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			
			//UI GameObject-> Panel Object Holding Component of InGame
			GameObject.Find("UI Root (2D)").GetComponent<InGame>().ShowQuickRepair();
		}
	}
	
	//Allow the next collision after 0.5secs
	IEnumerator DelayToLoad() 
	{
	
		yield  return new WaitForSeconds(0.5f);
		NextCollision = false;
		// The coroutine ends after this anyway; this call has no further effect.
		StopCoroutine("DelayToLoad");
	
	}
	IEnumerator ReloadLevel() 
	{ 
	
		yield return new WaitForSeconds(0.4f);
		Application.LoadLevel(Application.loadedLevel);
		StopCoroutine("ReloadLevel");
		Lifes=3;
	}
	
	void Update () 
	{
		//When Presssed on Quick repair on UI
		if(QuickRepairCar)
		{	
			// Cleared first so the reposition runs once per press.
			QuickRepairCar = false;
			
			//Reset Player Body Fixed Axis
			rigidbody.constraints = RigidbodyConstraints.None;
			
			//Change position and rotation of body to last known safe area.
			//NOTE: We are substracting index by one because level starts 0 (in loadedlevel)...where as name it with 1
			if(Application.loadedLevel - 1 == 24)
			{
				transform.localRotation = Quaternion.Euler(0f, 7.565552f, 0f);
				transform.localPosition = new Vector3(-1.437474f, 7.8f, 59.31646f );
			}
			else if(Application.loadedLevel - 1 == 25)
			{
				transform.localRotation = Quaternion.Euler(0f, 14.80319f, 8.311674f);
				transform.localPosition = new Vector3(19.17223f, -0.06950188f, 8.311674f );
			}
			else if(Application.loadedLevel - 1 == 26)
			{
	
				transform.localRotation = Quaternion.Euler(351.3945f, 58.19037f, 1.292816f);
				transform.localPosition = new Vector3(-3.898f, 0.1f, 7.68f );
			}
			else if(Application.loadedLevel - 1 == 27)
			{
				transform.localRotation = Quaternion.Euler( 0f, 0f, 0f);
				transform.localPosition = new Vector3(15.05f, 0.0f, 23.82f );
			}
			else if(Application.loadedLevel - 1 == 28)
			{
				transform.localRotation = Quaternion.Euler( 12.62517f, 0f, 0f);
				transform.localPosition = new Vector3(-22.2f, 8.63f, 37.47f );
			}
	
		}
	}
	
}//End of Class
