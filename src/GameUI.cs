using UnityEngine;

public class GameUI : MonoBehaviour {

	//GameUI的单根实例
	public static GameUI mGUIInstance;

	//控制游戏界面的游戏面板
	public GameObject mGOGamePanel;

	//控制游戏设置界面的游戏设置面板
	public GameObject mGOGameSettingPanel;

	//完成游戏设置按钮
	public GameObject mGOFinishSettingButton;

	//游戏界面上的游戏设置按钮
	public GameObject mGOSettingButton;

	//游戏界面上的游戏商店按钮
	public GameObject mGOShopButton;	

	//游戏界面上的退出游戏按钮
	public GameObject mGOExitGameButton;

	/// <summary>
	/// Private constructor has no effect on how Unity creates components; uniqueness comes from the
	/// check in Awake.
	/// </summary>
	private GameUI () {
	}

	//Unity中的Awake,Start,Update称为生命周期函数
	//它们的执行顺序是Awake->Start->Update
	//在Awake函数中进行一些初始化，创建游戏对象的引用(游戏组件,其它游戏对象)
	void Awake()
	{
		if (mGUIInstance == null) 
		{
			mGUIInstance = this;
		}
		//如果已创建，但我们尝试创建另一个实例，被当前场景销毁。
		else if (mGUIInstance != this) 
		{
			// Only the extra object is destroyed; the first instance stays in mGUIInstance. If
			// that object is destroyed, the static field keeps pointing at it.
			Destroy (gameObject);
		}
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
