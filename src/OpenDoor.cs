/*
 * A door that opens when its visible object is within 15 units of the player and a key is held,
 * spending one key and saving its state under the object's name. A saved door replays its open
 * animation at start. After the opened message has been drawn more than 600 times, the component
 * removes itself.
 */
using UnityEngine;

public class OpenDoor : MonoBehaviour {
	
	public KeysForSpecialBox keys;
	public Transform Player;
	public GUISkin Skin;
	public string AnimationName = "DoorOpen";
	
	public bool IsDoorOpen = false;
	
	private int HowManyTimesMessageAppeared = 0;
	
	void Start () {
		IsDoorOpen = false;
		HowManyTimesMessageAppeared = 0;
		if(PlayerPrefs.GetInt(gameObject.name , 0) == 1)
		{
			animation.CrossFade(AnimationName , 0.2f);
			IsDoorOpen = true;
		}
	}
	
	void OnGUI () {
	
		// This counts OnGUI calls, not seconds, and destroying the component leaves the door
		// object in place.
		if(HowManyTimesMessageAppeared > 600)
			Destroy(this);
		
		GUI.skin = Skin;
		
		if(renderer.isVisible)
		{
			if(Vector3.Distance(transform.position , Player.position) < 15.0f)
			{
				if(IsDoorOpen)
				{
					GUI.Box(new Rect(Screen.width/2 , Screen.height / 2 , Screen.width / 6 , Screen.height / 12) , "This Door is now opened.");
					HowManyTimesMessageAppeared++;
				}
				else
				{
					if(keys.NumberOfKeys > 0)
					{
						animation.CrossFade(AnimationName , 0.2f);
						keys.NumberOfKeys--;
	
				   		keys.KeysUsed++;
						IsDoorOpen = true;
						
						PlayerPrefs.SetInt(gameObject.name , 1);
						//Update Analytics
						GoogleAnalytics.instance.LogEvent("PlayerStats" , "Player Opened the Door ("  + gameObject.name + ")" , string.Empty, 0);
					}
					else
					{
						GUI.Box(new Rect(Screen.width / 2 , Screen.height / 2 , Screen.width / 4 , 90) , "You need a key to open this.\nSearch for keys near this area.");
					}
				}
			}
		}
	}
}
