/*
 * Wires the game screen's settings, shop and exit buttons in Start, reaching them through the
 * GameUI singleton. The settings button swaps the game panel for the settings panel, the exit
 * button quits, and the shop button only logs.
 */
using UnityEngine;

public class GamePanel : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	}
	
	void Start () {
		//设置游戏界面上的游戏设置按钮
		if(GameUI.mGUIInstance.mGOSettingButton != null)
		{
			// Assigning onClick replaces any handler already on the listener instead of adding to
			// it.
			UIEventListener.Get(GameUI.mGUIInstance.mGOSettingButton).onClick = OnSettingButtonClick;
		}
		//设置游戏界面上的游戏商店按钮
		if(GameUI.mGUIInstance.mGOShopButton != null)
		{
			UIEventListener.Get(GameUI.mGUIInstance.mGOShopButton).onClick = OnShopButtonClick;
		}
		//设置游戏界面上的退出游戏按钮
		if(GameUI.mGUIInstance.mGOExitGameButton != null)
		{
			//在模块的OnClick事件中添加OnExitGameButtonClick
			UIEventListener.Get(GameUI.mGUIInstance.mGOExitGameButton).onClick = OnExitGameButtonClick;
			
			//废掉在web发布平台上的退出游戏按钮
			if(Application.platform == RuntimePlatform.WebPlayer)
			{
				Debug.Log("GameUI.mGUIInstance.mGOExitGameButton.SetActive(false);");
				// The exit button is hidden on WebPlayer builds, though its click handler stays
				// attached.
				GameUI.mGUIInstance.mGOExitGameButton.SetActive(false);
			}
		}
	}
	
	//游戏设置;传进来的参数是游戏界面上的游戏设置按钮对象
	private void OnSettingButtonClick(GameObject go)
	{
		Debug.Log("OnSettingButtonClick()");
		
		// Activating the panel runs GameSettingPanel.OnEnable, which starts the slide-in tween.
		GameUI.mGUIInstance.mGOGameSettingPanel.SetActive(true);
		GameUI.mGUIInstance.mGOGamePanel.SetActive(false);
	}

	//游戏商店界面
	private void OnShopButtonClick(GameObject go)
	{
		Debug.Log("OnShopButtonClick()");
		
	}

	//退出游戏
	private void OnExitGameButtonClick(GameObject go)
	{
		Debug.Log("OnExitGameButtonClick()");

		Application.Quit();
	}
}
