/*
 * Plays the door-open animation, cross-fading over 0.2 seconds, when called.
 */
using UnityEngine;

public class Level2_Door2_Open : MonoBehaviour {
	
	public void OpenTheDoor()
	{
		animation.CrossFade("level2_door2_open" , 0.2f);	
	}
}
