using UnityEngine;

public class GameManager : MonoBehaviour {

	// 在Awake中,GameConfigurationManager已经初始化了
	private GameConfigurationManager mGameConfigurationManager = GameConfigurationManager.mGCMInstance;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
