/*
 * Opens a door once every target in the scene is dead and stores that in player preferences under
 * the door object's name. Later loads reopen the door at once and discard the targets, billboard
 * and this component.
 */
using UnityEngine;

public class TargetsDown : MonoBehaviour {

	private target[] Targets;
	public GameObject Targets_ParentGameObject;
	
	public Level2_Door2_Open Door2OpenScript;
	public GameObject Door2OpenInfoBillboard;
	
	public bool AllTargetsDown;
	
	// Use this for initialization
	void Start () 
	{
		Targets = (target[])FindObjectsOfType(typeof(target));
		int Door2Opens = PlayerPrefs.GetInt(Door2OpenScript.gameObject.name, 0);
		
		//if it is opened before destroy this script
		if (Door2Opens == 1)
		{
			Door2OpenScript.OpenTheDoor();
			Destroy(Targets_ParentGameObject);
			Destroy(Door2OpenInfoBillboard);
			Destroy(this);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (AllTargetsDown)
		{
			Door2OpenScript.OpenTheDoor();
			
			PlayerPrefs.SetInt(Door2OpenScript.gameObject.name, 1);

			GoogleAnalytics.instance.LogEvent("PlayerStats", "Player Opened the " + Door2OpenScript.gameObject.name + " Door", "", 0);
			
			Destroy(Targets_ParentGameObject);
			Destroy(Door2OpenInfoBillboard);
			Destroy(this);
		}
		else
		{
			// The flag ends true only if no target is alive, and it is acted on the next frame.
			// With no targets, the flag keeps its current value.
			foreach(target g in Targets)
			{
				if (g.dead==false)
				{
					AllTargetsDown = false;
					break;
				}
				else
					AllTargetsDown = true;
			}
		}
	}
}
