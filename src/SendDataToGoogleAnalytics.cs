/*
 * Logs a screen view named after the loaded level, or "Main Menu" with a banner shown, then
 * removes its own object.
 */
using UnityEngine;

public class SendDataToGoogleAnalytics : MonoBehaviour {

    private AdmobMIRETRA banner;

	private string screenTitle = "{0} - Playing";


	public void Start () 
	{
	    banner = FindObjectOfType(typeof(AdmobMIRETRA)) as AdmobMIRETRA;
		if (Application.loadedLevelName == "mainmenu") 
		{
			screenTitle = "Main Menu";
			banner.showBanner();
		}
		
		screenTitle = string.Format (screenTitle, Application.loadedLevelName);


		GoogleAnalytics.instance.LogScreen (screenTitle);

		Destroy(gameObject);
    }
}
