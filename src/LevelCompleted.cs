using UnityEngine;

/// <summary>
/// Waits until every special box in the scene is open, then shows an ad, pauses and offers the next
/// level with a 200$ bonus.
/// </summary>
public class LevelCompleted : MonoBehaviour {
	
	public GUISkin skin;
	public SaveGame sg;
	
	private OpenSpecialBox[] AllBoxes;
	private bool AllBoxesOpened;
	
	private AdmobVNTIS_Interstitial AdInter;
	
	private string textToDisplay = "Congrats! You get 200$ as a bonus for completing the level!";
	private string ButtonText = "NEXT LEVEL";
	
	private short delay;
	
	private bool AdLoaded;
	
	void Start () {
	
		// Gathered once in Start, so boxes spawned later are not counted; with no boxes at all the
		// level counts as completed at once.
		AllBoxes = FindObjectsOfType(typeof(OpenSpecialBox)) as OpenSpecialBox[];
	}
	
	/// <summary>
	/// Awake runs before Start, so the ad object is found before any Update needs it.
	/// </summary>
	void Awake () {
		AdInter = (AdmobVNTIS_Interstitial) FindObjectOfType(typeof(AdmobVNTIS_Interstitial));
	}
	
	void Update () {
		
		foreach(OpenSpecialBox Box in AllBoxes)
		{
			if(!Box.boxOpened)
			{
				// Any closed box ends the check for this frame, leaving AllBoxesOpened false.
				return;
			}
		}
		
		AllBoxesOpened = true;
	}
	
	void OnGUI () {
		if(AllBoxesOpened)
		{
			
			// Guarded so the interstitial is requested only once, even though OnGUI runs many
			// times per frame.
			if(!AdLoaded)
			{
				AdInter.showInterstitial();
				AdLoaded = true;
			}
			
			// Counts OnGUI calls, not seconds, so the time before the panel appears depends on how
			// often OnGUI runs; it stops counting once past the delay.
			if(delay <= 250) delay++;
			if(delay > 250)
			{
				// Freezes gameplay once the delay passes; the loaded level is expected to reset
				// the time scale.
				Time.timeScale = 0;
			}
			else
			{
				return;
			}
			
			//Here game is Completed
			GUI.skin = skin;
			int nbuttons = 2;
			
			//Display that it is completed
			GUI.Box(new Rect(Screen.width / 4 , Screen.height / 4 , Screen.width / 2 , (Screen.height / 10 * nbuttons + 50)) , "LEVEL COMPLETED");
			
			//If it is level 2, it is the last level.
			if(Application.loadedLevelName == "Level2")
			{
				textToDisplay = "Level 3 is currently not available. Please be patient until the next update of this game arrives.";
				ButtonText = "Main Menu";
			}
			
			//Dispaly text
			GUI.Label(new Rect(Screen.width / 4 + 10,
	                   Screen.height / 4 + 2 * Screen.height / 10 + 5,
	                   Screen.width / 2 - 20,
	                   Screen.height / 10), textToDisplay);

			//Button to go to the next level or back to menu
			if(DrawGUIButton(1 , ButtonText))
			{	
				int CurrentLevel = Application.loadedLevel;
				// True when this is the last scene in the build, e.g. index 2 with 3 levels.
				if(CurrentLevel + 1 > Application.levelCount-1)
				{
					// Read by the main menu loading screen, which then shows the not-available
					// text instead of loading.
					PlayerPrefs.SetInt("NoLevels" , 1);
					GoogleAnalytics.instance.LogEvent("PlayerStats" , "Player Reached Next Level" , "Level 3 N/A", 0);
					Application.LoadLevel("mainmenu");
				}
				else
				{
					
					textToDisplay = "Loading... Please wait.";
					
					//Save Balance
					PlayerPrefs.SetFloat("Balance" , DBStoreController.singleton.balance);
	
					//Save Level Load Settings
					PlayerPrefs.SetInt("Level" , CurrentLevel+1);
					
					//Update Level Completed
					PlayerPrefs.SetInt("LevelsCompleted" , PlayerPrefs.GetInt("LevelsCompleted" , 0) + 1);
					
					//Give 200$ award as bonus
					PlayerPrefs.SetFloat("Balance" , PlayerPrefs.GetFloat("Balance" , 30) + 200);
					
					sg.savegame();
					// Lets the next level's KeysForSpecialBox use its own default requirement.
					PlayerPrefs.DeleteKey("KeysRequired");
					
					Application.LoadLevel(CurrentLevel+1);
					
					GoogleAnalytics.instance.LogEvent("PlayerStats" , "Player Reached Next Level" , string.Empty, 0);
				}
			}
		}
	}
	
	/// <summary>
	/// Button rows are one tenth of the screen height apart, starting 10 px inside the panel.
	/// </summary>
	private bool DrawGUIButton(int ButtonIndex , string text)
	{
		return GUI.Button(new Rect(Screen.width / 4 + 10, Screen.height / 4 + ButtonIndex * Screen.height  / 10 + 10, Screen.width  / 2 - 20, Screen.height / 10), text);
	}
}
