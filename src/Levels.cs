/*
 * Builds each level's objects when the engine asks for them, and wires in the references the
 * scripts need. Start registers Build as the engine's level loader and asks for Login. At the end
 * of that frame the engine destroys the old level's objects and calls Build. Build gives every
 * level a new UIRoot and hangs the level's objects under it; their names are what the host and
 * tests pass to GameObject.Find. The engine holds back Awake and OnEnable while Build runs, so
 * each script's fields are set before any of its callbacks run.
 */
using UnityEngine;

/// <summary>
/// The program's start: builds the levels "Login" (the first), "Loading" and "Game" with the objects,
/// scripts and inspector values that the scripts expect, as Unity would load them from their scenes.
/// </summary>
public static class Levels
{
	public static void Start()
	{
		// This must be set before the first frame ends, because EndFrame calls the loader whenever
		// a level is pending.
		Engine.levelLoader = Build;
		Application.LoadLevel("Login");
	}

	private static void Build(string level)
	{
		GameObject root = new GameObject("UIRoot");
		root.AddComponent<UIRoot>();
		root.AddComponent<UIRootExtend>();
		// Any other level name builds only the root.
		switch (level)
		{
			case "Login":
				BuildLogin(root);
				break;
			case "Loading":
				GameObject bar = Add("ProgressBar", root);
				bar.AddComponent<UIScrollBar>();
				bar.AddComponent<LoadingProcess>();
				break;
			case "Game":
				BuildGame(root);
				break;
		}
	}

	/// <summary>
	/// Parenting through the transform ties the child's activity and destruction to its parent's.
	/// </summary>
	private static GameObject Add(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	private static void BuildLogin(GameObject root)
	{
		GameObject accountInput = Add("AccountInput", root);
		accountInput.AddComponent<UIInput>();
		AccountInputField accountField = accountInput.AddComponent<AccountInputField>();
		accountField.mAccountTip = Add("AccountTip", root).AddComponent<UILabel>();
		// The tip starts hidden; the account field shows it when the typed name breaks the pattern
		// below.
		accountField.mAccountTip.gameObject.SetActive(false);
		// An account name holds letters, digits and underscores only.
		accountField.mInvalidePatterns = "[^A-Za-z0-9_]";

		GameObject passwordInput = Add("PasswordInput", root);
		passwordInput.AddComponent<UIInput>();
		GameObject loginTip = Add("LoginTip", root);
		loginTip.AddComponent<UILabel>();
		// Hidden until a login fails.
		loginTip.SetActive(false);
		Add("LoginButton", root).AddComponent<LoginButton>();

		// LoginUI is added last and given its references right after it is added. This works
		// because Awake does not run until Build returns.
		LoginUI loginUI = Add("LoginUI", root).AddComponent<LoginUI>();
		loginUI.mAccountText = accountInput;
		loginUI.mPassWordText = passwordInput;
		loginUI.mTipText = loginTip;
	}

	private static void BuildGame(GameObject root)
	{
		Add("GameManager", root).AddComponent<GameManager>();
		GameUI gameUI = Add("GameUI", root).AddComponent<GameUI>();

		gameUI.mGOGamePanel = Add("GamePanel", root);
		gameUI.mGOGamePanel.AddComponent<GamePanel>();
		// The buttons are children of the game panel, so hiding the panel hides them and Find
		// stops finding them.
		gameUI.mGOSettingButton = Add("SettingsButton", gameUI.mGOGamePanel);
		gameUI.mGOShopButton = Add("ShopButton", gameUI.mGOGamePanel);
		gameUI.mGOExitGameButton = Add("ExitButton", gameUI.mGOGamePanel);

		// Slides in from off screen on the left.
		GameObject settingPanel = gameUI.mGOGameSettingPanel = Add("GameSettingPanel", root);
		settingPanel.AddComponent<GameSettingPanel>();
		TweenPosition tween = settingPanel.AddComponent<TweenPosition>();
		// The tween's target stays at the zero vector. The panel starts one manual width to the
		// left and moves to x = 0 over half a second when the tween plays forward.
		tween.from = new Vector3(-UIRootExtend.ManualWidth, 0f, 0f);
		tween.duration = 0.5f;
		settingPanel.transform.localPosition = tween.from;
		gameUI.mGOFinishSettingButton = Add("FinishButton", settingPanel);

		UISlider volumeSlider = Add("VolumeSlider", settingPanel).AddComponent<UISlider>();
		// The slider sends its value, clamped to 0..1, to the settings panel as
		// OnSoundVolumeChange.
		volumeSlider.eventReceiver = settingPanel;
		volumeSlider.functionName = "OnSoundVolumeChange";
		AddPopupList("DifficultyList", settingPanel, "OnDifficultySelectionChange", "Normal", "Hard", "Nightmare");
		AddPopupList("MusicList", settingPanel, "OnBackgroundMusicSelectionChange", GameConfigurationManager.GameSettings.SoundSetting.DefaultBackgroundMusic, "Battle.wav");
		// The panel starts hidden; the settings button shows it.
		settingPanel.SetActive(false);
	}

	/// <summary>
	/// Each list is a child of its receiver and sends it the chosen item. The selection starts
	/// null, so the first choice is always sent.
	/// </summary>
	private static void AddPopupList(string name, GameObject receiver, string functionName, params string[] items)
	{
		UIPopupList list = Add(name, receiver).AddComponent<UIPopupList>();
		list.items.AddRange(items);
		list.eventReceiver = receiver;
		list.functionName = functionName;
	}
}
