/*
 * Shows a centered label in the assigned skin on every GUI pass. It destroys its own object once
 * the accumulated frame time passes DestroyAfterSeconds.
 */
using UnityEngine;

public class InformPlayerAboutTheLevel : MonoBehaviour {
	
	private float TimeElapsed;
	
	public float DestroyAfterSeconds=3f;
	
	public GUISkin skin;
	
	void Update() {
		TimeElapsed +=  Time.deltaTime;
		if (TimeElapsed  > DestroyAfterSeconds) {
			Destroy (this.gameObject);
		}
	}
	
	void OnGUI()
	{
		GUI.skin = skin;
		GUI.Label(new Rect(Screen.width/2 - 200, Screen.height/2, 400, 1000), "Look above (at sky) for the information about the current level.");
	}
}
