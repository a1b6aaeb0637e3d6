using UnityEngine;

public class JetPassingMainMenu : MonoBehaviour {

	public GameObject Jet;

	private float TimeElapsed;
	private float JetPassByCycle=5f;


	// Use this for initialization
	void Start () {
		// The template stays hidden; only clones are shown.
		Jet.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		TimeElapsed += Time.deltaTime;
		if (TimeElapsed  > JetPassByCycle)
		{
			GameObject newJet = Instantiate(Jet) as GameObject;
			newJet.SetActive(true);
			// Subtracting keeps the overshoot so passes don't drift.
			TimeElapsed -=  JetPassByCycle;
			// Integer overload, so the next gap is a whole 5 to 19 seconds.
			JetPassByCycle = Random.Range(5,20);


		}
	}
}
