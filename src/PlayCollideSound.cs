/*
 * Plays the attached sound on every collision, and after sixty seconds destroys the object, first
 * logging an analytics event if it is the cloned key crate.
 */
using UnityEngine;

public class PlayCollideSound : MonoBehaviour {
	public AudioSource AudSource;

	private float TimeElapsed;
	private float LifeSpan = 60.0f;

	// Use this for initialization
	void Start () 
	{
		TimeElapsed = 0;
	}

	void OnCollisionEnter (Collision collision)
	{
		AudSource.Play();
	}

	// Update is called once per frame
	void Update () 
	{
		TimeElapsed += Time.deltaTime;
		if(TimeElapsed > LifeSpan)
		{
			if(gameObject.name == "BSCrateWithKey(Clone)") {
				GoogleAnalytics.instance.LogEvent("PlayerStats", "Box With A Key Got Destroyed", "", 0); }
			Destroy(gameObject);
		}
	}
}
