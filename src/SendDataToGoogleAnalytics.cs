using UnityEngine;

public class SendDataToGoogleAnalytics : MonoBehaviour {

    private AdmobMIRETRA banner;

	private string t = "{0} - Playing";


	public void Start () 
	{
	    banner = FindObjectOfType(typeof(AdmobMIRETRA)) as AdmobMIRETRA;
		if (Application.loadedLevelName == "mainmenu") 
		{
			t = "Main Menu";
			banner.showBanner();
		}
		
		// The menu title has no placeholder, so Format leaves it unchanged; other scenes become
		// "name - Playing".
		t = string.Format (t, Application.loadedLevelName);


		GoogleAnalytics.instance.LogScreen (t);

		// This object exists only to report once per scene load.
		Destroy(gameObject);
    }
}
