/*
 * A special box that uses up one key to open when it is visible and within 3.5 units of the given
 * camera transform. It saves its state under the object's name and replays the open animation at
 * start if saved. LevelCompleted polls boxOpened on every box.
 */
using UnityEngine;

public class OpenSpecialBox : MonoBehaviour {
	public KeysForSpecialBox Keys;
	public Transform Camera;
	public GUISkin Skin;
	
	public bool boxOpened;
	
	void Start () {
		boxOpened = false;
		if(PlayerPrefs.GetInt(gameObject.name , 0) == 1)
		{
			boxOpened = true;
			animation.CrossFade("BoxOpenAnimation" , 0.2f);
		}
	}
	
	void OnGUI () {
	
		if(renderer.isVisible)
		{
			GUI.skin = Skin;
			
			if(Vector3.Distance(transform.position , Camera.position) < 3.5f) {
				if(boxOpened)
				{
					GUI.Box(new Rect(Screen.width / 2 , Screen.height / 2 , Screen.width / 3 , Screen.height  / 8) , "Congratulations! You opened the box.");
				}
				else
				{
					// This runs from OnGUI, so the key is spent on the first GUI pass in range,
					// and boxOpened then stops any repeat.
					if(Keys.NumberOfKeys > 0 && !boxOpened)
					{
						animation.CrossFade("BoxOpenAnimation" , 0.2f);
				   		Keys.NumberOfKeys--;
	
				   		Keys.KeysUsed++;
						boxOpened = true;
						
						//Save Data 
						PlayerPrefs.SetInt(gameObject.name , 1);
						//Update Analytics
						GoogleAnalytics.instance.LogEvent("PlayerStats" , "Player Opened A Special Box" , string.Empty, 0);
					}
					else
					{
						GUI.Box(new Rect(Screen.width / 2 , Screen.height / 2 , Screen.width / 3 , Screen.height  / 8) , "You need a key to open this.");
					}
			
				}
			}
		}
	}
}
