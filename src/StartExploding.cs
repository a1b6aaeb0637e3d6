using UnityEngine;
using System.Collections;

public class StartExploding : MonoBehaviour {

	private GameObject[] ExplosionPoints;
	public int NumberOfExplosionPoints;
	
	private int StartExplodingNumber;
	private int NumberOfBoxesShooted_WithOutKeys; //this is the number counter
	
	//set the explosion time for every 7 boxes
	private bool set = false;
	
	public GameObject[] TypeOfExplosions;
	
	//we will put the prefabs that pooling system created for all the explosions
	private GameObject[] Exps; 
	
	// Use this for initialization
	void Start () 
	{
		ExplosionPoints = new GameObject[NumberOfExplosionPoints];
		for(int i=0; i < NumberOfExplosionPoints;i++)
		{
			string expStr = "ExplosionPoint_" + (i+1).ToString();
			ExplosionPoints[i] = GameObject.Find(expStr);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		NumberOfBoxesShooted_WithOutKeys = PlayerPrefs.GetInt("BoxesShooted_WithNoKeysInside", 0);

		if (set == false) 
		{
			// Threshold is taken from the stored count on the first frame, so the first blast
			// comes seven boxes later, e.g. 12 stored gives 19.
			StartExplodingNumber = NumberOfBoxesShooted_WithOutKeys + 7;
			set = true;
		}
		
		// Equality, not greater-or-equal: if the stored count jumps past the threshold, no
		// explosion fires for that round.
		if( NumberOfBoxesShooted_WithOutKeys == StartExplodingNumber)
		{
			// first instantiate all of the needed explosions and change the StartExplode_ prefabs
			// the we will just activa the started explosion for this script
			
			// Each round allocates fresh explosions per point; earlier ones stay in the scene.
			Exps = new GameObject[NumberOfExplosionPoints];
			
			for(int i=0; i < NumberOfExplosionPoints;i++)
			{
				// Points are found by name "ExplosionPoint_1" upward, so a missing name leaves a
				// null entry here.
				Exps[i] = (GameObject) Instantiate(TypeOfExplosions[ Random.Range(0,TypeOfExplosions.Length)], 
					                               ExplosionPoints[i].transform.position, 
					                               ExplosionPoints[i].transform.rotation);
				Exps[i].SetActive(false);
			}
			
			StartCoroutine(Explode());
			
			StartExplodingNumber = StartExplodingNumber + 7;
		}
	}
	
	IEnumerator Explode()
	{
		for(int i=0; i < Exps.Length;i++)
		{
			// Points go off one by one, half a second apart, e.g. four points finish after two
			// seconds.
			yield return new WaitForSeconds(0.5f);
			Exps[i].SetActive(true);
		}
	}
}
