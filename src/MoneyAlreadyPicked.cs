/*
 * Removes its object at start if a 1 is saved under its name.
 */
using UnityEngine;

public class MoneyAlreadyPicked : MonoBehaviour {
	
	void Start () {
		int isActivated = PlayerPrefs.GetInt(gameObject.name , 0);
		if(isActivated == 1)
			Destroy(gameObject);
	}
}
