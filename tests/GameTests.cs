/*
 * Runs the game through its text command interface. Each fact starts a fresh game with Game.Start
 * and feeds it commands such as click, goto, wait, pref, key and shoot through Game.Command. It
 * then reads the results back from Host's printed log, screen text and object list, from
 * PlayerPrefs and from the loaded level name. Play starts a game and PlayFromMenu answers the two
 * opening questions. Reload goes through pause and the main menu and back into the level, so facts
 * can check what is kept across a load. Parallel runs are turned off because every fact drives the
 * same static Game and Host and the same PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the scenes that the example builds, with the player's commands.</summary>
public class GameTests
{
	/// <summary>
	/// Every fact enters through here, so each one begins with Game.Start before its first command.
	/// </summary>
	static void Play(params string[] commands)
	{
		Game.Start();
		Do(commands);
	}

	/// <summary>From a new game's menu, with the tutorial and promo questions answered No.</summary>
	static void PlayFromMenu(params string[] commands)
	{
		// The first No answers the tutorial question and the second the promo, as the first-launch
		// fact shows; the remaining commands then start from the main menu.
		Play("click No", "click No");
		Do(commands);
	}

	/// <summary>
	/// Commands run in order on the current game without restarting it, so state builds up across
	/// calls.
	/// </summary>
	static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Game.Command(command);
	}

	/// <summary>Pause, Main Menu, the promo answered, then Play! again.</summary>
	static void Reload()
	{
		// The No dismisses the promo that the menu shows on the early returns; Play! then loads
		// the saved level again.
		Do("key escape", "click Main Menu", "click No", "click Play!");
	}

	static void FinishLevel1()
	{
		// Six seconds of waiting are needed because the completion interstitial comes after four
		// and the LEVEL COMPLETED text only after six.
		PlayFromMenu("click Play!", "goto Key1", "goto SpecialBox1", "goto Key2", "goto SpecialBox2", "wait 6", "click NEXT LEVEL");
	}

	/// <summary>
	/// Counts log lines that contain the text, not occurrences, so a line repeating it counts once.
	/// </summary>
	static int Printed(string text) { return Host.printed.Count(line => line.Contains(text)); }
	static bool Shows(string text) { return Host.Screen.Contains(text); }
	static bool Exists(string name) { return GameObject.Find(name) != null; }
	/// <summary>
	/// Matches whole names only, so spawned copies must be asked for with their (Clone) suffix.
	/// </summary>
	static int Count(string name) { return Host.Objects().Count(g => g.name == name); }

	[Fact]
	public void FirstLaunchAsksForTheTutorialThenThePromoOnThreeLaunches()
	{
		Play("click Yes");
		Assert.Equal(1, Printed("[device] open http://www.youtube.com/watch"));
		Assert.True(Shows("try my new game"));
		Do("click No");
		// On launches 2 to 4 the tutorial question never returns, and the promo shows only on
		// launches 2 and 3, so launch 4 lands on the plain menu.
		for (int launch = 2; launch <= 4; launch++)
		{
			Do("click Play!", "key escape", "click Main Menu");
			Assert.False(Shows("first time"));
			Assert.Equal(launch <= 3, Shows("try my new game"));
			Do("click No");
		}
		Assert.True(Shows("<Play!>"));
	}

	[Fact]
	public void MenuPagesShowScoreAboutSettingsAndQuit()
	{
		// The pref command writes a saved value directly; the score page reads it back.
		PlayFromMenu("pref bs 3", "click Score");
		Assert.True(Shows("Boxes Shooted: 3\nLevel Reached: 1\nLevels Completed: 0\nBalance: $30"));
		Do("click Back", "click About");
		Assert.True(Shows("About Box Shooting:"));
		Do("click Back", "click Settings", "click Adjust Left Joy Stick");
		Assert.True(Shows("Coming Soon!"));
		Do("click Back", "click Adjust Right Joy Stick");
		Assert.True(Shows("Coming Soon!"));
		Do("click Back", "click Back");
		Assert.True(Shows("<Play!>"));
		Do("click Quit");
		Assert.True(Host.quit);
	}

	[Fact]
	public void LookSensitivityIsSavedOnBack()
	{
		PlayFromMenu("click Settings", "slide 0.5");
		// A default of -1 tells an unsaved key apart from a saved one; the slider value is written
		// only on Back.
		Assert.Equal(-1f, PlayerPrefs.GetFloat("looksen", -1));
		Do("click Back");
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("looksen", -1));
	}

	[Fact]
	public void PlayLoadsTheSavedLevelOrSaysNoneIsLeft()
	{
		PlayFromMenu("click Play!");
		Assert.Equal("Level1", Application.loadedLevelName);
		Do("pref Level 2");
		Reload();
		Assert.Equal("Level2", Application.loadedLevelName);
		// With NoLevels set, Play! shows the not-available page instead of loading a level.
		Do("pref NoLevels 1");
		Reload();
		Assert.True(Shows("Level 3 is currently not available"));
		Do("click Back");
		Assert.True(Shows("<Play!>"));
	}

	[Fact]
	public void NewGameClearsTheSavesButTheSettings()
	{
		// No to New Game leaves everything as it was; Yes then deletes Level but keeps the look
		// sensitivity.
		PlayFromMenu("click Settings", "slide 0.5", "click Back", "pref Level 2", "click New Game", "click No");
		Assert.True(Shows("<Play!>"));
		Do("click New Game", "click Yes");
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("looksen", -1));
		Assert.Equal(1f, PlayerPrefs.GetFloat("movesen", -1));
		Assert.Equal(-1, PlayerPrefs.GetInt("Level", -1));
	}

	[Fact]
	public void MenuShowsItsBannerAndAnInterstitialOnOpeningAndEachBack()
	{
		PlayFromMenu();
		Assert.Equal(1, Printed("[AdmobVNTIS] banner shown"));
		// The count when the menu opens is taken as found, and each Back then adds exactly one.
		int opening = Printed("interstitial shown");
		Assert.True(opening > 0);
		Do("click Score", "click Back", "click About", "click Back");
		Assert.Equal(opening + 2, Printed("interstitial shown"));
		Do("click Play!");
		Assert.Equal(1, Printed("[AdmobVNTIS] banner hidden"));
	}

	[Fact]
	public void KeyIsTakenNearbyAndStaysTaken()
	{
		// goto moves the player onto the named object; Key1 is taken and stays gone after a
		// reload, while Key2 remains.
		PlayFromMenu("click Play!", "goto Key1");
		Assert.True(Shows("[Keys: 1]\n[Needed: 3]"));
		Assert.False(Exists("Key1"));
		Reload();
		Assert.False(Exists("Key1"));
		Assert.True(Exists("Key2"));
		Assert.True(Shows("[Keys: 1]"));
	}

	[Fact]
	public void NeededNeverShowsBelowZero()
	{
		// With KeysRequired 0, one key would leave a negative need, which the screen shows as 0.
		PlayFromMenu("pref KeysRequired 0", "click Play!", "goto Key1");
		Assert.True(Shows("[Keys: 1]\n[Needed: 0]"));
	}

	[Fact]
	public void SpecialBoxTakesAKeyAndStaysOpen()
	{
		// Without a key the box only asks for one; after opening, it stays open across a reload.
		PlayFromMenu("click Play!", "goto SpecialBox1");
		Assert.True(Shows("[You need a key to open this.]"));
		Do("goto Key1", "goto SpecialBox1");
		Assert.True(Shows("[Keys: 0]"));
		Assert.True(Shows("Congratulations! You opened the box."));
		Reload();
		Do("goto SpecialBox1");
		Assert.True(Shows("Congratulations! You opened the box."));
	}

	[Fact]
	public void DoorTakesAKeyAndStaysOpen()
	{
		PlayFromMenu("click Play!", "goto Door1");
		Assert.True(Shows("Search for keys near this area."));
		Do("goto Key1", "goto Door1");
		Assert.True(Shows("[Keys: 0]"));
		Assert.True(Shows("This Door is now opened."));
		Reload();
		Do("goto Door1");
		Assert.True(Shows("This Door is now opened."));
	}

	[Fact]
	public void CompletingLevelsSavesAndMovesOn()
	{
		// The ad count is taken before the last box, so the single extra interstitial after four
		// seconds belongs to the level's end.
		PlayFromMenu("click Play!", "goto Key1", "goto SpecialBox1", "goto Key2");
		int ads = Printed("interstitial shown");
		Do("goto SpecialBox2", "wait 4");
		Assert.Equal(ads + 1, Printed("interstitial shown"));
		Assert.False(Shows("LEVEL COMPLETED"));
		Do("wait 2");
		Assert.True(Shows("LEVEL COMPLETED"));
		Do("click NEXT LEVEL");
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.Equal(230f, PlayerPrefs.GetFloat("Balance", -1));
		Assert.Equal(2, PlayerPrefs.GetInt("Level", -1));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsCompleted", -1));
		// Moving on resets the saved key count and the Pistol value to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("KeysCollected", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("Pistol", -1));
		// Finishing Level2 reaches level 3, which isn't available; Main Menu then stores NoLevels
		// 1.
		Do("goto Key5", "goto SpecialBox3", "goto Key6", "goto SpecialBox4", "wait 6");
		Assert.True(Shows("Level 3 is currently not available"));
		Do("click Main Menu");
		Assert.Equal("mainmenu", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("NoLevels", -1));
	}

	[Fact]
	public void Level2ReachedFromLevel1NeedsItsOwnFiveKeys()
	{
		FinishLevel1();
		// Needed reads 5 right after Level1, so the count comes from the new level rather than
		// carrying over.
		Assert.True(Shows("[Needed: 5]"));
	}

	[Fact]
	public void PauseStopsTimeAndMainMenuSaves()
	{
		PlayFromMenu();
		// Balance is written before Play!, so the store reads it when the level loads.
		PlayerPrefs.SetFloat("Balance", 99);
		Do("click Play!");
		Assert.Equal(99f, DBStoreController.singleton.balance);
		int ads = Printed("interstitial shown");
		Do("key escape");
		Assert.True(Shows("PAUSE MENU"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(ads + 1, Printed("interstitial shown"));
		// With time stopped, goto takes nothing and Key1 remains.
		Do("goto Key1");
		Assert.True(Exists("Key1"));
		Do("key escape");
		Assert.False(Shows("PAUSE MENU"));
		Do("key escape", "click Continue");
		Assert.Equal(1f, Time.timeScale);
		// While the store is open, escape doesn't bring up the pause menu.
		DBStoreController.storeActive = true;
		Do("key escape");
		DBStoreController.storeActive = false;
		Assert.False(Shows("PAUSE MENU"));
		Do("goto Key1");
		// Leaving through Main Menu writes the store balance and the collected keys to the prefs.
		DBStoreController.singleton.balance = 120;
		Do("key escape", "click Main Menu");
		Assert.Equal("mainmenu", Application.loadedLevelName);
		Assert.Equal(120f, PlayerPrefs.GetFloat("Balance", -1));
		Assert.Equal(1, PlayerPrefs.GetInt("KeysCollected", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("Shotgun", -1));
	}

	[Fact]
	public void MenuJetsPassAfterPausingToTheMenu()
	{
		PlayFromMenu("click Play!", "key escape", "click Main Menu", "click No");
		bool passed = false;
		// The jet is checked after every second, because a menu copy appears and goes within a few
		// seconds and one check at the end could miss it.
		for (int second = 0; second < 20; second++)
		{
			Do("wait 1");
			passed |= Exists("Jet(Clone)");
		}
		Assert.True(passed);
	}

	[Fact]
	public void ShootingEveryTargetOpensDoor2ForGood()
	{
		PlayFromMenu("pref Level 2", "click Play!", "shoot Target1", "shoot Target2");
		// Door2 stays shut until all three targets are shot; the opening is saved as Door2 1 and
		// played again after the reload.
		Assert.False(GameObject.Find("Door2").GetComponent<Animation>().IsPlaying("level2_door2_open"));
		Do("shoot Target3");
		Assert.True(GameObject.Find("Door2").GetComponent<Animation>().IsPlaying("level2_door2_open"));
		Assert.Equal(1, PlayerPrefs.GetInt("Door2", -1));
		Assert.False(Exists("Target1") || Exists("Targets") || Exists("Door2InfoBillboard"));
		Reload();
		Assert.True(GameObject.Find("Door2").GetComponent<Animation>().IsPlaying("level2_door2_open"));
		Assert.False(Exists("Targets") || Exists("Door2InfoBillboard"));
	}

	[Fact]
	public void JetPassesDroppingCratesThatGoAfterAMinute()
	{
		// At 4.9 s there is no jet yet; by 7.7 s its pass is playing, crates have dropped and one
		// explosion has spawned.
		PlayFromMenu("click Play!", "wait 4.9");
		Assert.False(Exists("Jet"));
		Do("wait 2.8");
		Assert.True(GameObject.Find("Jet").GetComponent<Animation>().IsPlaying("jetpass"));
		Assert.True(Count("BSCrate(Clone)") > 0);
		Assert.True(Count("BSCrateWithKey(Clone)") > 0);
		Assert.Equal(1, Count("Explosion(Clone)"));
		// Crates are kept by reference, so the later check is that these exact objects are gone,
		// not that no crates exist at all.
		GameObject[] crates = Host.Objects().Where(g => g.name.StartsWith("BSCrate")).ToArray();
		// A hit on a crate plays its sound once.
		Do("hit BSCrate(Clone)");
		Assert.Equal(1, Printed("[sound] BSCrate(Clone)"));
		Do("wait 2");
		Assert.False(Exists("Jet"));
		Assert.Equal(0, Count("Explosion(Clone)"));
		Do("wait 60");
		Assert.Empty(Host.Objects().Intersect(crates));
		Assert.True(Printed("Box With A Key Got Destroyed") > 0);
	}

	[Fact]
	public void MenuJetCopiesPassAndGo()
	{
		// A menu jet copy is out by five seconds and gone four seconds later.
		PlayFromMenu("wait 5");
		Assert.Equal(1, Count("Jet(Clone)"));
		Assert.False(Exists("Jet"));
		Do("wait 4");
		Assert.Equal(0, Count("Jet(Clone)"));
	}

	[Fact]
	public void SevenMoreBoxesShotSetOffExplosionsHalfASecondApart()
	{
		// Six boxes set nothing off; at seven the first explosion comes half a second later at
		// (-30, 0, -30), then another every half second.
		PlayFromMenu("click Play!", "pref BoxesShooted_WithNoKeysInside 6");
		Assert.Equal(0, Count("Explosion(Clone)"));
		Do("pref BoxesShooted_WithNoKeysInside 7");
		Assert.Equal(0, Count("Explosion(Clone)"));
		Do("wait 0.5");
		Assert.Equal(1, Count("Explosion(Clone)"));
		Assert.Equal("(-30, 0, -30)", GameObject.Find("Explosion(Clone)").transform.position.ToString());
		Do("wait 0.5");
		Assert.Equal(2, Count("Explosion(Clone)"));
	}

	[Fact]
	public void TiltPushesThePlayer()
	{
		PlayFromMenu("click Play!", "tilt 1 0.5 -1");
		// The force is compared as formatted text, so its rounding is part of the check.
		Vector3 force = GameObject.Find("Player").rigidbody.force;
		Assert.Equal("(1500, 150, 1500)", force.ToString());
	}

	[Fact]
	public void TwoTapsOnTheJoystickToggleSprintAndADragStartsAgain()
	{
		// A tap elsewhere between two joystick taps doesn't break the pair, so sprint turns on; a
		// drag starts the count over, so the next two taps leave it on and one more turns it off.
		PlayFromMenu("click Play!", "tap 50 50", "tap 500 300", "tap 50 50");
		PlayerSprint sprint = GameObject.Find("Player").GetComponent<PlayerSprint>();
		Assert.True(sprint.SprintBool);
		Do("tap 50 50", "drag 60 60", "tap 50 50");
		Assert.True(sprint.SprintBool);
		Do("tap 50 50");
		Assert.False(sprint.SprintBool);
	}

	[Fact]
	public void HintsGoAfterTheirTime()
	{
		PlayFromMenu("click Play!");
		Assert.True(Shows("Look above (at sky)"));
		// Play! loads the level on the frame after the click, so the hint's 3 s end one frame later.
		Do("wait 3.02");
		Assert.False(Shows("Look above (at sky)"));
		// The LevelInfo object outlives the hint and is gone within twenty seconds of the start.
		Assert.True(Exists("LevelInfo"));
		Do("wait 17");
		Assert.False(Exists("LevelInfo"));
	}

	[Fact]
	public void MoneyAlreadyPickedIsGone()
	{
		PlayFromMenu("click Play!");
		Assert.True(Exists("Money1"));
		// Money1 1 marks the money as picked, so the reloaded level leaves it out.
		Do("pref Money1 1");
		Reload();
		Assert.False(Exists("Money1"));
	}

	[Fact]
	public void EachSceneReportsItsScreen()
	{
		PlayFromMenu("click Play!");
		// Each scene reports its screen name once, and the level shows its own banner.
		Assert.Equal(1, Printed("[analytics] screen Main Menu"));
		Assert.Equal(1, Printed("[analytics] screen Level1 - Playing"));
		Assert.Equal(1, Printed("[AdmobMIRETRA] banner shown"));
	}

	[Fact]
	public void AdDemoObjectsSetTheBannerOrShowAnInterstitial()
	{
		// press triggers the named demo object; each one logs its banner call and a message.
		PlayFromMenu("press MarginAndAlign");
		Assert.Equal(1, Printed("[AdmobVNTIS] banner margins 0.1, 0"));
		Assert.Equal(1, Printed("[AdmobVNTIS] banner rules ALIGN_PARENT_BOTTOM"));
		Assert.Equal(1, Printed("You've just clicked margin&align"));
		Do("press Rules");
		Assert.Equal(1, Printed("[AdmobVNTIS] banner rules ALIGN_PARENT_LEFT, CENTER_VERTICAL"));
		Assert.Equal(1, Printed("You've just clicked rules"));
		int ads = Printed("interstitial shown"), toasts = Printed("this text show when AdOpened");
		// One press shows one interstitial and one opened message.
		Do("press LoadInterstitial");
		Assert.Equal(ads + 1, Printed("interstitial shown"));
		Assert.Equal(toasts + 1, Printed("this text show when AdOpened"));
	}
}
