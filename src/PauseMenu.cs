/*
 * Escape toggles a pause window unless the store is active, and Update sets Time.timeScale to 0 or
 * 1 every frame to match. OnGUI prepares an interstitial once per toggle and shows it once per
 * pause. Start loads the saved balance into the store controller, defaulting to 30, and leaving
 * for the main menu writes it back and calls the save routine.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {
	
	private AdmobVNTIS_Interstitial Interstitial;
	
	public GUISkin Skin;
	
	private bool Paused;
	private bool Prepared;
	private bool Shown;
	
	public DBStoreController SC;
	public float StartingBalanceDefault = 30;

	public SaveGame sg;	
	
	void Start () {
		SC.balance = PlayerPrefs.GetFloat("Balance" , StartingBalanceDefault);
	}
	
	void Awake () {
		Interstitial = (AdmobVNTIS_Interstitial) FindObjectOfType(typeof(AdmobVNTIS_Interstitial));
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(DBStoreController.storeActive)
				return;
			
			// Flips the flag. Resetting Prepared and Shown lets the next GUI pass prepare and show
			// an ad again.
			Paused = Paused == false ? true : false;
			
			if(Prepared)
				Prepared = false;
			if(Shown)
				Shown = false;
		}
	
		if(Paused)
		{
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = 1;
		}
	}
	
	void OnGUI () {
		if(!Prepared)
		{
			Interstitial.prepareInterstitial();
			Prepared = true;
		}
		if(Paused)
		{
			if(!Shown)
			{
				Interstitial.showInterstitialImmediately();
				Shown = true;
			}
			
			GUI.skin = Skin;
			int Pos1 = Screen.width / 4;
			int Pos2 = Screen.height / 4;
			int size1 = Screen.width / 2;
			int size2 = 55 * 2;
			GUI.Window(0, new Rect(Pos1,Pos2,size1,size2), Draw, "PAUSE MENU" , GUI.skin.GetStyle("window"));
		}
	}
	
	void SaveGame()
	{
		PlayerPrefs.SetFloat("Balance" , SC.balance);
		sg.savegame();
	}
	void Draw(int wid)
	{
		GUILayout.BeginVertical();
		
		
		if(GUILayout.Button("Continue"))
		{
			Paused = false;
		}
		if(GUILayout.Button("Main Menu"))
		{
			SaveGame();
			// The menu is loaded with timeScale still 0; the main menu resets it when it starts.
			Application.LoadLevel("mainmenu");
		}
	
		GUILayout.EndVertical();
	}
}
