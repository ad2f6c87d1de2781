using System;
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
		PlayerPrefs.DeleteAll();
		GameConfigurationManager.mLMInstance = (GameConfigurationManager)Activator.CreateInstance(typeof(GameConfigurationManager), true);
		return GameConfigurationManager.mLMInstance;
	}

	[Fact]
	public void InitLoadsTheSpreadsheetsAccountsAndWritesDefaultSettings()
	{
		GameConfigurationManager configuration = Fresh(RuntimePlatform.WindowsPlayer);
		configuration.Init();

		Assert.Equal(2, configuration.getValideAccountNumber());
		Assert.Equal("tester", configuration.ValideAccountList[0].AccountName);
		Assert.Equal("test123", configuration.ValideAccountList[0].Password);
		Assert.Equal("NORMAL", PlayerPrefs.GetString("GameDifficulty"));
		Assert.Equal("COC.wav", PlayerPrefs.GetString("BackgroundMusic"));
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

		PlayerPrefs.SetString("GameDifficulty", "Easy");
		configuration.Init();
		Assert.Equal(GameConfigurationManager.GameSettings.GameDifficulty.HARD, configuration.InGameSettings.InGameDifficulty);
	}

	[Fact]
	public void WithoutTheSpreadsheetNoAccountIsLoadedAndLoginFails()
	{
		GameConfigurationManager configuration = Fresh(RuntimePlatform.WindowsPlayer);
		configuration.ConfigurationPath = "/Configuration/Missing.xlsx";
		configuration.Init();

		Assert.Equal(0, configuration.getValideAccountNumber());
		Assert.False(LoginManager.mLMInstance.Login("tester", "test123"));
	}

	[Fact]
	public void UIRootExtendFitsTheManualHeightToTheScreensAspect()
	{
		GameObject root = new GameObject("UIRoot");
		UIRoot uiRoot = root.AddComponent<UIRoot>();
		root.AddComponent<UIRootExtend>();

		Screen.width = 1280;
		Screen.height = 1024;
		Engine.RunFrame(0.125f);
		Assert.Equal(819, uiRoot.manualHeight);

		Screen.width = 1920;
		Screen.height = 1080;
		Engine.RunFrame(0.125f);
		Assert.Equal(768, uiRoot.manualHeight);
	}
}
