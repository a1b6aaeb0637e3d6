/*
 * Draws the main menu as one window and switches its pages by the currentMenu string. Before any
 * page, a first-run tutorial prompt and then a promotional prompt, shown while a saved launch
 * counter is below 3, each take over the window until answered. Ad objects are found in Awake so
 * that Start can show the banner and Update can show interstitials. Returning from a page resets
 * Shown, so Update shows another interstitial.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	public GUISkin Skin;
	
	public AudioClip MenuButtonClick;
	
	string currentMenu;
	bool PrepareAd;
	bool Shown;
	
	float Looksensitivity;
	float MoveSensitivity;
	public Texture JoyStickImage;
	
	private AdmobVNTIS_Interstitial AdInter;
	private AdmobVNTIS AdBanner;
	
	bool FirstTimeOpened = true;
	
	bool ng;
	bool LowResolution;
	
	/// <summary>
	/// This drives the window height in OnGUI, 50 per button plus 30, which is 330 pixels for six.
	/// </summary>
	int numberOfbuttons = 6;
	
	bool FirstTimeOpenedGame = true;
	
	bool PlayFlabbyYou = true;

	// Use this for initialization
	void Start () {
		// Time scale persists across scene loads, and the level-complete and pause paths arrive
		// here with it at 0.
		Time.timeScale = 1;
		currentMenu = "mainmenu";
		ng = false;
		Shown = false;
		
		//Settings
		Looksensitivity = PlayerPrefs.GetFloat("looksen" , 0.23f);
		// Move sensitivity is fixed at 1 here, and the Settings Back button writes back 1 whatever
		// was saved.
		MoveSensitivity = 1;
		
		//Show Banner
		AdBanner.showBanner();
		
		//First Time Open?
		if(PlayerPrefs.GetInt("FirstTimeGameOpened" , 0) == 0)
		{
			// The flag is written on the first launch, so the tutorial prompt appears only when
			// the pref was absent or 0.
			PlayerPrefs.SetInt("FirstTimeGameOpened" , 1);
		}
		else
		{
			FirstTimeOpenedGame = false;
		}
		
		// The prompt is shown on launches where the saved count is 0, 1 or 2. Each such launch
		// adds one, so from the fourth launch it is skipped.
		if(PlayerPrefs.GetInt("FlabbyYou" , 0) < 3)
		{
			PlayFlabbyYou = true;
			PlayerPrefs.SetInt("FlabbyYou" , PlayerPrefs.GetInt("FlabbyYou" , 0) + 1);
		}
		else
		{
			PlayFlabbyYou = false;
		}
			
	}
	
	/// <summary>
	/// Awake runs before every Start, so AdBanner and AdInter are found before Start and Update use
	/// them.
	/// </summary>
	void Awake () {
		AdInter = (AdmobVNTIS_Interstitial) FindObjectOfType(typeof(AdmobVNTIS_Interstitial));
		AdBanner = (AdmobVNTIS) FindObjectOfType(typeof(AdmobVNTIS));
	}
	
	void OnGUI(){
		GUI.skin = Skin;
		int Pos1 = Screen.width / 4;
		int Pos2 = Screen.height / 4 - 60;
		int size1 = Screen.width / 2 + 6;
		int size2 = 50 * numberOfbuttons + 30;
		// Window id 0 uses DoMyWindow as its content callback and is redrawn every GUI pass.
		GUI.Window(0, new Rect(Pos1,Pos2,size1,size2), DoMyWindow, "MAIN MENU" , GUI.skin.GetStyle("window"));
	}
	void DoMyWindow(int windowID){
		// Each path below must close this vertical group, and the two prompt branches close it
		// before returning early.
		GUILayout.BeginVertical();
		
		if(FirstTimeOpenedGame)
		{
			GUILayout.Space(40);
			// Either answer clears the flag for this session only, since the pref was already set
			// in Start.
			GUILayout.Label("It seems like you're playing this game for first time. Would you like to watch a video on this to know about this game?" , GUILayout.Width(Screen.width / 2 - 20) , GUILayout.Height(50));
			
			if(GUILayout.Button("Yes"))
			{
				GoogleAnalytics.instance.LogEvent("MenuStats" , "Player Agreed to Watch Tutorial" , string.Empty , 0);
				Application.OpenURL("http://www.youtube.com/watch?v=Cs7BSgidS4o&feature=youtu.be");
				FirstTimeOpenedGame = false;
			}
			if(GUILayout.Button("No"))
			{
				GoogleAnalytics.instance.LogEvent("MenuStats" , "Player Refused to Watch Tutorial" , string.Empty , 0);
				FirstTimeOpenedGame = false;
			}
			GUILayout.EndVertical();
			return;
		} else if(PlayFlabbyYou) {
			GUILayout.Space(40);
			GUILayout.Label("Hello Dear User,\nWould you please try my new game? Click on Yes button to check it out on the Google Play Store." , GUILayout.Width(Screen.width / 2 - 20) , GUILayout.Height(50));
			
			// Either answer hides this prompt until the next launch, and the launch counter in
			// Start decides whether it comes back.
			if(GUILayout.Button("Yes"))
			{
				GoogleAnalytics.instance.LogEvent("MenuStats" , "Player Wants to Play Flabby You" , string.Empty , 0);
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.Garverel.FlabbyYou");
				PlayFlabbyYou = false;
			}
			if(GUILayout.Button("No"))
			{
				GoogleAnalytics.instance.LogEvent("MenuStats" , "Player Refused to Play Flabby You" , string.Empty , 0);
				PlayFlabbyYou = false;
			}
			GUILayout.EndVertical();
			return;
		} else {
			// One page a pass: a page that changes currentMenu is followed by the new page on the
			// next pass, so GUILayout meets the same controls it laid out.
			if(currentMenu == "mainmenu")
			{
				//Make Main Menu
				Mainmenu();
			}
			else if(currentMenu == "loadingmenu")
			{
				//It's a Loading Menu
				LoadingMenu();
			}
			
			else if(currentMenu == "newgame")
			{
				//It's a New Game Menu
				NewGame();
			}
			
			else if(currentMenu == "settings")
			{
				//Its a setting menu
				Settings();
			}
			
			else if(currentMenu == "score")
			{
				//Its a score menu
				Score();
			}
			
			else if(currentMenu == "adjLeftJoyStick")
			{
				//Its a left joystick menu
				AdjustLeftJoyStick();
			}
			
			else if(currentMenu == "adjRightJoyStick")
			{
				//Its a right joystick menu
				AdjustRightJoyStick();
			}
			
			else if(currentMenu == "about")
			{
				//Its an about menu
				About();
			}
		}
		// Closes the group for the page branches. An unknown currentMenu draws nothing here.
		GUILayout.EndVertical();
	}
	
	/// <summary>
	/// Shows the no-more-levels notice that LevelCompleted sets after the last scene, or else loads
	/// the saved level. Level defaults to the scene after this one, so a menu at index 0 with
	/// nothing saved loads scene 1. The load starts inside a GUI pass.
	/// </summary>
	void LoadingMenu()
	{
		if(PlayerPrefs.GetInt("NoLevels" , 0) == 1)
		{
			GUILayout.Space(50);
			GUILayout.BeginHorizontal();
			GUILayout.Space(5);
			GUILayout.EndHorizontal();
			GUILayout.Label("Level 3 is currently not available. Please wait until the next update arrives." , GUILayout.Width(Screen.width / 2 - 30), GUILayout.Height(100));
			GUILayout.Space(60);
			
			//Go back
			if(GUILayout.Button("Back")){
				audio.PlayOneShot(MenuButtonClick);
				currentMenu = "mainmenu";
				PrepareAd = false;
				// Clearing Shown makes the next Update call showInterstitialImmediately again, and
				// every Back button here does the same.
				Shown = false;
			}
		}
		else
		{
			//Level is to be loaded
			GUILayout.Space(50);
			GUILayout.TextField("                                 Loading Level...");
			
			//Load Level
			int lvl = PlayerPrefs.GetInt("Level" , Application.loadedLevel+1);
			Application.LoadLevel(lvl);
		}
	}
	
	/// <summary>
	/// On the first frame both calls run: showInterstitial once per session, then
	/// showInterstitialImmediately because Shown starts false. After that, only a page change that
	/// clears Shown triggers another show.
	/// </summary>
	void Update()
	{	
		//First Time Show Interstitial
		if(FirstTimeOpened)
		{
			AdInter.showInterstitial();
			FirstTimeOpened = false;
		}

		
		if(!PrepareAd)
		{
			PrepareAd = true;
		}
		
		if(!Shown)
		{
			AdInter.showInterstitialImmediately();
			Shown = true;
		}
	}
	
	void LoadAd()
	{
		PrepareAd = false;
	}
	
	/// <summary>
	/// Six buttons spaced 10 apart, each setting currentMenu for the next pass. Every button plays
	/// the click, and all but Quit log their name.
	/// </summary>
	void Mainmenu()
	{
		GUILayout.Space(10);
		if(GUILayout.Button("Play!")){
			audio.PlayOneShot(MenuButtonClick);
			GoogleAnalytics.instance.LogEvent("MenuButtonClicks" , "Play!" , string.Empty , 0);
			// The banner is hidden because the loading page starts the level load straight away.
			AdBanner.hideBanner();
			currentMenu = "loadingmenu";
		}
		GUILayout.Space(10);
		if(GUILayout.Button("New Game")){
			audio.PlayOneShot(MenuButtonClick);
			GoogleAnalytics.instance.LogEvent("MenuButtonClicks" , "New Game" , string.Empty , 0);
			currentMenu = "newgame";
			LoadAd();
		}
		GUILayout.Space(10);
		if(GUILayout.Button("Score")){
			audio.PlayOneShot(MenuButtonClick);
			GoogleAnalytics.instance.LogEvent("MenuButtonClicks" , "Score" , string.Empty , 0);
			currentMenu = "score";
			LoadAd();
		}
		GUILayout.Space(10);
		if(GUILayout.Button("Settings")){
			audio.PlayOneShot(MenuButtonClick);
			GoogleAnalytics.instance.LogEvent("MenuButtonClicks" , "Settings" , string.Empty , 0);
			currentMenu = "settings";
			LoadAd();
		}
		GUILayout.Space(10);
		if(GUILayout.Button("About")){
			audio.PlayOneShot(MenuButtonClick);
			GoogleAnalytics.instance.LogEvent("MenuButtonClicks" , "About" , string.Empty , 0);
			currentMenu = "about";
			LoadAd();
		}
		GUILayout.Space(10);
		if(GUILayout.Button("Quit")){
			audio.PlayOneShot(MenuButtonClick);
			Application.Quit();
		}
	}
	
	/// <summary>
	/// After Yes, ng stays true, and every later pass on this page runs LoadingMenu. With Level
	/// deleted, that loads the scene after the menu.
	/// </summary>
	void NewGame()
	{
		if(ng){LoadingMenu();return;}
		GUILayout.Space(50);
		GUILayout.TextField("Entering new game will clear previous game's saved data.");
		GUILayout.TextField("Are you sure you want to continue?");
		
		GUILayout.Space(20);
		if(GUILayout.Button("Yes"))
		{
			audio.PlayOneShot(MenuButtonClick);
			GoogleAnalytics.instance.LogEvent("MenuStats" , "Player Started A New Game" , string.Empty , 0);
			
			//Save SETTINGS and Delete the rest
			float movesen = PlayerPrefs.GetFloat("movesen", 1f);
			float looksen = PlayerPrefs.GetFloat("looksen", 0.23f);
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetFloat("movesen" , movesen);
			PlayerPrefs.SetFloat("looksen" , looksen);
			
			ng = true;
			AdBanner.hideBanner();
		}
		else if(GUILayout.Button("No")){
			audio.PlayOneShot(MenuButtonClick);
			GoogleAnalytics.instance.LogEvent("MenuStats" , "Player Refused to Start A New Game" , string.Empty , 0);
			currentMenu = "mainmenu";
			PrepareAd = false;
			Shown = false;
		}
	}
	
	void Settings()
	{
		//Let Player Change settings
		GUILayout.BeginHorizontal();
		GUILayout.Space(20);
		GUILayout.Label("Look Sensitivity");
		// The slider clamps to 0.1 to 1, and the value reaches prefs only through the Back button
		// below.
		Looksensitivity = GUILayout.HorizontalSlider(Looksensitivity , 0.1f , 1f,
			LowResolution ? GUILayout.Width(190) : GUILayout.Width(220));
		GUILayout.EndHorizontal();	
		
		GUILayout.Space(10);
		if(GUILayout.Button("Adjust Left Joy Stick"))
		{
			audio.PlayOneShot(MenuButtonClick);
			currentMenu = "adjLeftJoyStick";	
		}
		
		if(GUILayout.Button("Adjust Right Joy Stick"))
		{
			audio.PlayOneShot(MenuButtonClick);
			currentMenu = "adjRightJoyStick";
		}
		
		// Pushes Back down by a quarter of the screen height minus 10, for example 470 pixels on a
		// screen 1920 high.
		GUILayout.Space((Screen.height / 2 / 2) - 10);
		if(GUILayout.Button("Back"))
		{
			audio.PlayOneShot(MenuButtonClick);
			//Save Setiings
			PlayerPrefs.SetFloat("looksen" , Looksensitivity);
			PlayerPrefs.SetFloat("movesen" , MoveSensitivity);
			PlayerPrefs.Save();
			
			//Go Back
			currentMenu = "mainmenu";
			PrepareAd = false;
			Shown = false;
		}
	}
	
	/// <summary>
	/// Reads four saved stats with the defaults used elsewhere: 0 boxes, level 1, 0 levels
	/// completed and a balance of 30.
	/// </summary>
	void Score()
	{
		//Display Score
		
		float SpaceBeforeStart = 20f;
		
		GUILayout.BeginHorizontal();
		GUILayout.Space(SpaceBeforeStart);
		string boxes = "Boxes Shooted: {0}";
		int boxesshooted = PlayerPrefs.GetInt("bs" , 0);
		boxes = string.Format(boxes , boxesshooted);
		GUILayout.Label(boxes);
		GUILayout.EndHorizontal();
		
		//Level Reached.
		GUILayout.BeginHorizontal();
		GUILayout.Space(SpaceBeforeStart);
		string LvlText = "Level Reached: {0}";
		LvlText = string.Format(LvlText , PlayerPrefs.GetInt("Level" , 1));
		GUILayout.Label(LvlText);
		GUILayout.EndHorizontal();
		
		//Level Completed.
		GUILayout.BeginHorizontal();
		GUILayout.Space(SpaceBeforeStart);
		string LevelCompletedStat = "Levels Completed: {0}";
		LevelCompletedStat = string.Format(LevelCompletedStat , PlayerPrefs.GetInt("LevelsCompleted" , 0));
		GUILayout.Label(LevelCompletedStat);
		GUILayout.EndHorizontal();
		
		//Money
		GUILayout.BeginHorizontal();
		GUILayout.Space(SpaceBeforeStart);
		string Money = "Balance: ${0}";
		Money = string.Format(Money , PlayerPrefs.GetFloat("Balance" , 30));
		GUILayout.Label(Money);
		GUILayout.EndHorizontal();
		
		GUILayout.Space((Screen.height / 2 / 2) - 40);
		if(GUILayout.Button("Back"))
		{
			audio.PlayOneShot(MenuButtonClick);
			currentMenu = "mainmenu";
			PrepareAd = false;
			Shown = false;
		}
	}
	
	/// <summary>
	/// Back on this page returns to settings, not the main menu.
	/// </summary>
	void AdjustLeftJoyStick()
	{
		GUILayout.TextField("Coming Soon!");
		GUILayout.Space(100);
		
		if(GUILayout.Button("Back"))
		{
			audio.PlayOneShot(MenuButtonClick);
			currentMenu = "settings";
			PrepareAd = false;
			Shown = false;
		}
	}
	
	void AdjustRightJoyStick()
	{
		GUILayout.TextField("Coming Soon!");
		GUILayout.Space(100);
		
		if(GUILayout.Button("Back"))
		{
			audio.PlayOneShot(MenuButtonClick);
			currentMenu = "settings";
			PrepareAd = false;
			Shown = false;
		}
	}

	/// <summary>
	/// The label width is half the screen minus 26, so the text wraps inside the window.
	/// </summary>
	void About ()
	{
		GUILayout.TextField("About Box Shooting:");
		GUILayout.Space(10);
		GUILayout.Label("Box Shooting is an android game developed by a single person. In this game, you've to unlock several Special Boxes which are located some where in the current level to reach next level. To unlock this boxes, you'll need some Special Keys. This keys can be either found around the level at places harder to reach or if you have patience, you can wait for the jet to come and drop some crates. You've to shoot this crates and if you're luckly, you'll find that the crate is replaced by a Special Key. You can use this key to open a Special Box around the level. And if you aren't lucky, then don't worry. Keep on trying. Also, you get a Special Bonus when you complete a level! After all Special Boxes are opened, you're promoted to next level." , GUILayout.Width(Screen.width / 2 - 26));
		
		GUILayout.Space(20);
		if(GUILayout.Button("Back"))
		{
			audio.PlayOneShot(MenuButtonClick);
			currentMenu = "mainmenu";
			PrepareAd = false;
			Shown = false;
		}
		
	}
}
