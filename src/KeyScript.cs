/*
 * Spinning key pickup that removes itself on load once saved as collected, and is otherwise
 * collected when it is visible and within 1.1 units of the player.
 */
using UnityEngine;

public class KeyScript : MonoBehaviour {

	public KeysForSpecialBox keys;
	public Transform Player;
	public bool UseSaveFeature = true;
	
	void Start () {
		if(PlayerPrefs.GetInt(gameObject.name , 0) == 1 && UseSaveFeature == true)
		{
			Destroy(gameObject);
		}
	}
	
	void Update () {
		if(Time.timeScale == 0)
			return;
		transform.Rotate(new Vector3(0,1,0) , 1);
		
		if(renderer.isVisible)
		{
			if(Vector3.Distance(Player.position , transform.position) < 1.1f)
			{
				keys.NumberOfKeys += 1;
				keys.KeysRequired -= 1;
				
				//Analytics
				GoogleAnalytics.instance.LogEvent("PlayerStats" , "Player Found A Key" , string.Empty, 0);
				
				// Saving under the object's name is what lets Start drop this key on the next
				// load.
				PlayerPrefs.SetInt (gameObject.name , 1);
				
				Destroy(gameObject);
			}
		}
	}
}
