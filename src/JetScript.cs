/*
 * Plays the jetpass clip, and while its clip time is inside a short window it drops boxes from
 * SpawnPos, sometimes a key box, and makes one explosion; JetsPassing polls
 * FinishedPlayingAnimation.
 */
using UnityEngine;

public class JetScript : MonoBehaviour {
	public GameObject Box;
	public GameObject BoxWithKey;
	public GameObject LargeExplosion;
	public Transform SpawnPos;
	public Transform JetExplosionPos;
	
	private bool MadeExplosion=false;
	
	public bool FinishedPlayingAnimation=false;
	
	// Update is called once per frame
	void Update () {
		if (animation.IsPlaying("jetpass"))
		{
			FinishedPlayingAnimation = false;
		}
		else
		{
			FinishedPlayingAnimation = true;
		}
		
		// Every frame whose clip time falls in 2.4–2.56 s spawns a box, so one pass can drop
		// several.
		if ( animation["jetpass"].time>= 2.4f &&  animation["jetpass"].time<=2.56f)
		{
			int temp=Random.Range(0, 20);
			GameObject newBox;
			// Integer Random.Range excludes its max, so this is 0 or 1, which gives temp 0–7 or
			// 8–19.
			int forceBoxWithKey = Random.Range(0,2);
			
			if (forceBoxWithKey ==0 )
			{ temp= Random.Range(0, 8); }
			if (forceBoxWithKey ==1 )
			{ temp= Random.Range(8, 20); }
			if (forceBoxWithKey ==2 )
			{ temp= Random.Range(20, 30); }
			
					
			// Each comparison draws a new value: for example, temp 1 matches when the first draw
			// is 1, and temp 10 or 11 can match the second.
			if (temp==Random.Range(0, 2) ||
				temp==Random.Range(10, 12) ||
				temp==Random.Range(29, 30)
				)
			{
				newBox =	Instantiate(BoxWithKey) as GameObject;
				newBox.SetActive(true);
				GoogleAnalytics.instance.LogEvent("PlayerStats", "Dropped A Box With Special Key", "", 0);
			}
			else
			{
				newBox =	Instantiate(Box) as GameObject;
			}
			newBox.transform.position = SpawnPos.position;
			
				
			newBox.transform.Rotate(Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f)); 	
			
			newBox.transform.rigidbody.AddForce(-newBox.transform.up*1000);
			
			// MadeExplosion is never reset, so this component makes only one explosion.
			if (!MadeExplosion)
			{
			GameObject Explosion =  Instantiate(LargeExplosion) as GameObject;
			Explosion.transform.position = JetExplosionPos.position;
			MadeExplosion = true;
			}
		}
	}
	
	public void PlayAnimation()
	{
		animation.Play("jetpass");
	}
}
