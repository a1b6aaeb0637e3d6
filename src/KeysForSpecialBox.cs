/*
 * Holds the key counters shared by pickups, doors and boxes, loads them from saved prefs on start
 * and draws them in two stacked boxes at the top-right.
 */
using UnityEngine;

public class KeysForSpecialBox : MonoBehaviour {
	
	public int NumberOfKeys;
	public int KeysUsed;
	[System.NonSerialized]
	public int KeysRequired = 4;
	public GUISkin Skin;
	
	void Start () {
	
		//Number of Keys Required Based on Level
		int KeysReq = 4;
		if(Application.loadedLevelName == "Level1")
			KeysReq = 4;
		if(Application.loadedLevelName == "Level2")
			KeysReq = 5;
		
		NumberOfKeys = PlayerPrefs.GetInt("KeysCollected" , 0);
		// A saved count overrides the level default: in Level2 with nothing saved, this yields 5.
		KeysRequired = PlayerPrefs.GetInt("KeysRequired" , KeysReq);
		KeysUsed = PlayerPrefs.GetInt("KeysUsed" , 0);
	}
	
	void Update () {
		// Each pickup lowers the count by one even past zero, so it is clamped here once per
		// frame.
		if(KeysRequired < 0)
		{
			KeysRequired = 0;
		}
	}
	
	void OnGUI () {
		
		GUI.skin = Skin;
		
		GUI.Box(new Rect(Screen.width - 100 , 0 , 100 , 30) , "Keys: " + NumberOfKeys.ToString());
		
		GUI.Box(new Rect(Screen.width - 100 , 30 , 100 , 30) , "Needed: " + KeysRequired.ToString());
	}
}
