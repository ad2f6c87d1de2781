/*
 * Drives the game in-process the same way the host does, with xUnit assertions on the results.
 * Each test resets the shared static state through Fresh or Load, builds a level and runs frames.
 * It then sets inputs or sends messages and checks PlayerPrefs, active flags, positions and the
 * loaded level's name. The engine's object list, PlayerPrefs and the scripts' singletons are
 * static and shared between tests, which is why the tests must run one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts hold static singletons.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	// Each test starts on the given player with a fresh configuration and empty PlayerPrefs.
	private static GameConfigurationManager Fresh(RuntimePlatform platform)
	{
		Application.platform = platform;
		// Clears only the values held in memory; nothing is written to the file here.
		PlayerPrefs.DeleteAll();
		// Replaces the singleton with a new instance made through its non-public constructor. Init
		// is left to the test or to the level's scripts.
		GameConfigurationManager.mGCMInstance = (GameConfigurationManager)Activator.CreateInstance(typeof(GameConfigurationManager), true);
		return GameConfigurationManager.mGCMInstance;
	}

	/// <summary>
	/// The step is exact in binary, so Frames(s) runs exactly s / 0.125 frames; for example,
	/// Frames(5f) runs 40.
	/// </summary>
	private const float Frame = 0.125f;

	// Builds the level as the program's start hands it to the engine, then runs the frame of its Starts.
	private static void Load(string level, RuntimePlatform platform = RuntimePlatform.WindowsPlayer)
	{
		Fresh(platform);
		// Clears the UI singletons so the new level's scripts set their own.
		LoginUI.mLgUIInstance = null;
		GameUI.mGUIInstance = null;
		// A previous test's exit click leaves the engine quitting.
		Engine.isQuitting = false;
		Levels.Start();
		// Overrides the Login request that Start just made, so only the wanted level is built.
		Application.LoadLevel(level);
		// The first frame builds the level, which brings Awake and OnEnable; the second runs Start
		// and Update.
		Frames(2 * Frame);
	}

	private static void Frames(float seconds)
	{
		for (float time = 0f; time < seconds; time += Frame)
		{
			Engine.RunFrame(Frame);
		}
	}

	private static void Click(string name)
	{
		// Find returns null for an inactive object, so the named object must be visible. The frame
		// after the click lets any requested level load.
		GameObject.Find(name).SendMessage("OnClick");
		Engine.RunFrame(Frame);
	}

	[Fact]
	public void TheLoginLevelLoadsTheSpreadsheetsAccountsAndWritesDefaultSettings()
	{
		Load("Login");
		GameConfigurationManager configuration = GameConfigurationManager.mGCMInstance;

		// Relies on the configuration spreadsheet at the default path, which holds two accounts
		// with tester first.
		Assert.Equal(2, configuration.getValideAccountNumber());
		Assert.Equal("tester", configuration.ValideAccountList[0].AccountName);
		Assert.Equal("test123", configuration.ValideAccountList[0].Password);
		Assert.Equal("NORMAL", PlayerPrefs.GetString("GameDifficulty"));
		Assert.Equal("COC.wav", PlayerPrefs.GetString("BackgroundMusic"));
		// Volume is kept on a 0 to 100 scale.
		Assert.Equal(50f, PlayerPrefs.GetFloat("Volume"));
	}

	[Fact]
	public void InitReadsSavedSettingsAndKeepsTheDifficultyForAnUnknownName()
	{
		GameConfigurationManager configuration = Fresh(RuntimePlatform.WindowsPlayer);
		PlayerPrefs.SetString("GameDifficulty", "HARD");
		PlayerPrefs.SetString("BackgroundMusic", "Battle.wav");
		PlayerPrefs.SetFloat("Volume", 30f);
		configuration.Init();

		Assert.Equal(GameConfigurationManager.GameSettings.GameDifficulty.HARD, configuration.InGameSettings.InGameDifficulty);
		Assert.Equal("Battle.wav", configuration.InGameSettings.InGameSoundSetting.BackgroundMusic);
		Assert.Equal(30f, configuration.InGameSettings.InGameSoundSetting.Volume);

		// Easy is not a difficulty name, so Init keeps HARD.
		PlayerPrefs.SetString("GameDifficulty", "Easy");
		configuration.Init();
		Assert.Equal(GameConfigurationManager.GameSettings.GameDifficulty.HARD, configuration.InGameSettings.InGameDifficulty);
	}

	[Fact]
	public void InitOnTheWebPlayerAddsTheDemoAccountOnce()
	{
		GameConfigurationManager configuration = Fresh(RuntimePlatform.WebPlayer);
		configuration.Init();
		configuration.Init();

		Assert.Equal(1, configuration.getValideAccountNumber());
		Assert.True(LoginManager.mLMInstance.Login("demo_account", "<password>"));
	}

	[Fact]
	public void WithoutTheSpreadsheetNoAccountIsLoadedAndLoginFails()
	{
		GameConfigurationManager configuration = Fresh(RuntimePlatform.WindowsPlayer);
		// A missing spreadsheet leaves the account list empty rather than throwing.
		configuration.ConfigurationPath = "/Configuration/Missing.xlsx";
		configuration.Init();

		Assert.Equal(0, configuration.getValideAccountNumber());
		Assert.False(LoginManager.mLMInstance.Login("tester", "test123"));
	}

	[Fact]
	public void TheAccountTipShowsForAForbiddenCharacter()
	{
		Load("Login");
		UIInput input = GameObject.Find("AccountInput").GetComponent<UIInput>();
		GameObject tip = input.GetComponent<AccountInputField>().mAccountTip.gameObject;

		// The space matches the pattern's forbidden-character class, so the tip shows.
		input.text = "bad name";
		Assert.True(tip.activeSelf);
		input.text = "good_name";
		Assert.False(tip.activeSelf);

		// Output is captured to check the scripts' log lines. Deactivating the object runs its
		// OnDisable through the engine's sync, and the console is restored before asserting.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		input.gameObject.SendMessage("OnSubmit");
		input.gameObject.SetActive(false);
		Console.SetOut(console);
		Assert.Contains("AccountInputField::OnSubmit() called!", output.ToString());
		Assert.Contains("AccountInputField::OnDisable()", output.ToString());
	}

	[Fact]
	public void AnEmptyPatternPassesEveryNameAndAMalformedOneNone()
	{
		Load("Login");
		UIInput input = GameObject.Find("AccountInput").GetComponent<UIInput>();
		AccountInputField field = input.GetComponent<AccountInputField>();

		field.mInvalidePatterns = string.Empty;
		input.text = "bad name";
		Assert.False(field.mAccountTip.gameObject.activeSelf);

		field.mInvalidePatterns = "[";
		input.text = "good_name";
		Assert.True(field.mAccountTip.gameObject.activeSelf);
	}

	[Fact]
	public void TheRightAccountLoadsLoadingAndAWrongPasswordShowsTheTip()
	{
		Load("Login");
		GameObject tip = LoginUI.mLgUIInstance.TipLabel.gameObject;
		GameObject.Find("AccountInput").GetComponent<UIInput>().text = "tester";
		GameObject.Find("PasswordInput").GetComponent<UIInput>().text = "wrong";
		// A wrong password shows the tip and stays on Login. The right one requests Loading, which
		// is built at the end of the click's frame.
		Click("LoginButton");
		Assert.True(tip.activeSelf);
		Assert.Equal("Login", Application.loadedLevelName);

		GameObject.Find("PasswordInput").GetComponent<UIInput>().text = "test123";
		Click("LoginButton");
		Assert.False(tip.activeSelf);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void TheLoadingBarFillsThenGameIsLoaded()
	{
		Load("Loading");
		UIScrollBar bar = GameObject.Find("ProgressBar").GetComponent<UIScrollBar>();
		Assert.Equal(0.1f, bar.barSize);

		// Forty frames are enough for the bar to fill and for Game to load.
		Frames(5f);
		Assert.Equal(1f, bar.barSize);
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsOpenTheSettingsPanelAndExitQuits()
	{
		Load("Game");
		Click("SettingsButton");
		Assert.True(GameUI.mGUIInstance.mGOGameSettingPanel.activeSelf);
		Assert.False(GameUI.mGUIInstance.mGOGamePanel.activeSelf);
		// The 0.5 s slide moves 0.25 per 0.125 s frame, so it reaches x = 0 after four of these
		// eight frames.
		Frames(1f);
		Assert.Equal(0f, GameUI.mGUIInstance.mGOGameSettingPanel.transform.localPosition.x);

		Load("Game");
		Click("ExitButton");
		Assert.True(Engine.isQuitting);

		Load("Game", RuntimePlatform.WebPlayer);
		Assert.False(GameUI.mGUIInstance.mGOExitGameButton.activeSelf);
	}

	[Fact]
	public void FinishSavesTheChangedSettingsAndBringsTheGamePanelBack()
	{
		Load("Game");
		Click("SettingsButton");
		// The slider and lists can be found only because Settings made their panel active. A
		// slider value of 0.75 is saved as a volume of 75.
		GameObject.Find("VolumeSlider").GetComponent<UISlider>().sliderValue = 0.75f;
		GameObject.Find("DifficultyList").GetComponent<UIPopupList>().selection = "Nightmare";
		GameObject.Find("MusicList").GetComponent<UIPopupList>().selection = "Battle.wav";
		Click("FinishButton");
		Assert.Equal("NIGHTMARE", PlayerPrefs.GetString("GameDifficulty"));
		Assert.Equal("Battle.wav", PlayerPrefs.GetString("BackgroundMusic"));
		Assert.Equal(75f, PlayerPrefs.GetFloat("Volume"));

		// After the eight frames the game panel is back and the settings panel hidden.
		Frames(1f);
		Assert.True(GameUI.mGUIInstance.mGOGamePanel.activeSelf);
		Assert.False(GameUI.mGUIInstance.mGOGameSettingPanel.activeSelf);
	}

	[Fact]
	public void UIRootExtendFitsTheManualHeightToTheScreensAspect()
	{
		Load("Login");
		UIRoot uiRoot = GameObject.Find("UIRoot").GetComponent<UIRoot>();

		Screen.width = 1280;
		Screen.height = 1024;
		// The manual height changes only when a frame runs, so each screen change is followed by
		// one.
		Engine.RunFrame(Frame);
		Assert.Equal(819, uiRoot.manualHeight);

		Screen.width = 1920;
		Screen.height = 1080;
		Engine.RunFrame(Frame);
		Assert.Equal(768, uiRoot.manualHeight);
	}
}
