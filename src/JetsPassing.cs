/*
 * Periodically activates the jet and starts its clip, then deactivates it once JetScript reports
 * that the clip has stopped. Each next interval is a random float between the min and max fields.
 */
using UnityEngine;

public class JetsPassing : MonoBehaviour {

	public GameObject Jet;
	public JetScript JetScript;

	private float TimeElapsed;
	private bool JetIsPassing = false;
	private float JetPassByCycle=5f;
	
	public float JetPassByCycleMin=30f;
	public float JetPassByCycleMax=120f;
	
	// Use this for initialization
	void Start () {
		TimeElapsed =0;
		Jet.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		TimeElapsed += Time.deltaTime;
		
		if (JetIsPassing==true &&JetScript.FinishedPlayingAnimation ==true)
		{  
			  Jet.SetActive(false);
			  JetScript.FinishedPlayingAnimation=false;
			  JetIsPassing=false;
		}
		
		if (TimeElapsed  > JetPassByCycle)
		{
			Jet.SetActive(true);
			JetScript.PlayAnimation();
			JetIsPassing = true;
			// Subtracting instead of zeroing carries the leftover time into the next interval.
			TimeElapsed -=  JetPassByCycle;
			JetPassByCycle = Random.Range(JetPassByCycleMin,JetPassByCycleMax);
		}
	}
}
