/*
 * Destroys its object once the summed scaled frame time passes the set seconds, 20 by default.
 */
using UnityEngine;

public class LevelInfo : MonoBehaviour {
	
	private float TimeElapsed;
	public float DestroyLevelInfoAfterSeconds = 20f;
	
	void Update () {
		TimeElapsed += Time.deltaTime;
		
		if(TimeElapsed > DestroyLevelInfoAfterSeconds)
			Destroy(gameObject);
	}
}
