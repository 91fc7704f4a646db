using UnityEngine;
using System.Globalization;



public class ScoreCounter : MonoBehaviour {
	
	private static float startTime;
	public static float seconds;
	public static int minutes;
	public static float elapsedTime=0;

	
	void Start(){
        
        
		startTime = Time.time;

	}
	
	void Update(){

		elapsedTime = Time.time - startTime;
		// Rounded up, so 0.2 seconds already shows 1; reaching 60 restarts the count and adds a
		// minute.
		seconds =Mathf.Ceil (elapsedTime);
		if (seconds == 60)
		{
			startTime = Time.time;
			minutes ++;
			seconds = 0;
		}
  
		
			
	}
	//reset the time
	public static void resetTime()
	{
		startTime = Time.time;
		minutes=0;
		seconds=0;
	}
	//HighestScore
	public static void saveScore()
	{
		
        string LevelTime;
        
		

        // The time is turned into a number by writing minutes before the point and seconds after,
        // so 2 minutes 5 seconds becomes 2.05.
        LevelTime=minutes.ToString() +" : "+ seconds.ToString("00");
		//If Score is Not Sored i.e Key does not exit then save highest score as of current time
        if(PlayerPrefs.GetFloat("Level " + Application.loadedLevel)==0)
        {
            PlayerPrefs.SetFloat("Level " + Application.loadedLevel, float.Parse(LevelTime.Replace(" : ", "."), CultureInfo.InvariantCulture));
            PlayerPrefs.Save();
        }
		else if(PlayerPrefs.GetFloat("Level " + Application.loadedLevel) > float.Parse(LevelTime.Replace(" : ", "."), CultureInfo.InvariantCulture))
		{
           
            PlayerPrefs.DeleteKey("Level " + Application.loadedLevel);
            PlayerPrefs.SetFloat("Level " + Application.loadedLevel, float.Parse(LevelTime.Replace(" : ", "."), CultureInfo.InvariantCulture));
			PlayerPrefs.Save();	
		}
	}

}//End Of Class
