using UnityEngine;

public class InGame : MonoBehaviour {
	
	//Set by HealthScript when a life is lost, so that the lives on UI are written once
	public static bool RunOnce;
	
	//Hud objects: lives left, and the Quick Repair button hidden until the car is stuck
	public GUIText LivesText;
	public GUITexture QuickRepairButton;
	
	//Show Quick Repair in UI
	public void ShowQuickRepair()
	{
		QuickRepairButton.gameObject.SetActive(true);
	}
	
	/// Update is called every frame, if the MonoBehaviour is enabled.
	void Update () 
	{
		for (int i=0; i<Input.touchCount;i++)
		{
			Touch TouchEvent=Input.GetTouch(i);
			
			//When pressed on Quick repair on UI, hide it and let HealthScript repair the car
			if(QuickRepairButton.gameObject.activeSelf && TouchEvent.phase==TouchPhase.Began && QuickRepairButton.GetScreenRect().Contains(TouchEvent.position))
			{
				QuickRepairButton.gameObject.SetActive(false);
				HealthScript.QuickRepairCar=true;
			}
		}
		
		//Write lives left on UI after each life lost
		if(RunOnce)
		{
			RunOnce=false;
			LivesText.text=HealthScript.Lifes.ToString();
		}
	}
	
}//End of Class
