/*
 * Lets the settings panel edit the shared GameConfigurationManager settings as its controls
 * change. Enabling the panel plays its tween forward. The Finish button saves the settings to
 * PlayerPrefs and plays the tween in reverse, and when that ends it swaps back to the game panel.
 */
using UnityEngine;

public class GameSettingPanel : MonoBehaviour {

	private TweenPosition mGSPTweenPosition;

	// Use this for initialization
	void Awake () {
		// Taken here, since the first OnEnable runs before Start.
		mGSPTweenPosition = gameObject.GetComponent<TweenPosition>();
	}
	
	void Start() {
		if(GameUI.mGUIInstance.mGOFinishSettingButton != null)
		{
			UIEventListener.Get(GameUI.mGUIInstance.mGOFinishSettingButton).onClick = OnFinishSettingButtonClick;
		}
	}
	
	void OnEnable() {
		Debug.Log("GameSettingPanel::OnEnable()");
		if(mGSPTweenPosition != null)
		{
			// Plays forward each time the panel is enabled.
			mGSPTweenPosition.Play(true);
		}
	}
	
	void OnSoundVolumeChange(float value)
	{
		// The incoming value is scaled by 100, so 0.35 is stored as 35, on the same scale as the
		// default of 50.
		GameConfigurationManager.mGCMInstance.InGameSettings.InGameSoundSetting.Volume = value * 100f;
		Debug.Log(string.Format("OnSoundVolumeChange({0})", GameConfigurationManager.mGCMInstance.InGameSettings.InGameSoundSetting.Volume));
	}
	
	void OnDifficultySelectionChange(string text)
	{
		// ignoreCase is true, so "hard" becomes HARD; text that names no difficulty throws out of
		// this handler.
		GameConfigurationManager.mGCMInstance.InGameSettings.InGameDifficulty = (GameConfigurationManager.GameSettings.GameDifficulty)System.Enum.Parse(typeof(GameConfigurationManager.GameSettings.GameDifficulty), text, true);
		Debug.Log(string.Format("OnDifficultySelectionChange({0})", GameConfigurationManager.mGCMInstance.InGameSettings.InGameDifficulty));
	}
	
	void OnBackgroundMusicSelectionChange(string text)
	{
		GameConfigurationManager.mGCMInstance.InGameSettings.InGameSoundSetting.BackgroundMusic = text;
		Debug.Log(string.Format("OnBackgroundMusicSelectionChange({0})", GameConfigurationManager.mGCMInstance.InGameSettings.InGameSoundSetting.BackgroundMusic));
	}

	//完成游戏设置按钮
	private void OnFinishSettingButtonClick(GameObject go)
	{
		Debug.Log("OnFinishSettingButtonClick()");
		
		// Saving happens before the tween-off, so the values are stored even while the panel is
		// still sliding away.
		GameConfigurationManager.mGCMInstance.SaveGameSettings();
		
		if(mGSPTweenPosition != null)
		{
			//逆方向运行
			mGSPTweenPosition.Play(false);
		}
		
		// Hooked after the reverse play starts, so the callback fires when the reverse tween
		// finishes.
		mGSPTweenPosition.onFinished = OnSettingPanelTweenOffComplete;
	}
	
	//离开游戏设置界面,返回游戏界面
	void OnSettingPanelTweenOffComplete(UITweener tween)
	{
		Debug.Log("OnSettingPanelTweenOffComplete()");
		
		//释放mGSPTweenPosition
		mGSPTweenPosition.onFinished = null;
		
		GameUI.mGUIInstance.mGOGameSettingPanel.SetActive(false);
		GameUI.mGUIInstance.mGOGamePanel.SetActive(true);
	}
}
