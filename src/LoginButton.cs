using UnityEngine;

public class LoginButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnClick()
	{
		Debug.Log("LoginButton::OnClick() called!");
		// Account list must already be filled by GameConfigurationManager.Init from the login
		// scene.
		if(LoginManager.mLMInstance.Login(LoginUI.mLgUIInstance.AccountInput.text, LoginUI.mLgUIInstance.PassWordInput.text))
		{
			//设置LoginUI上的TipLabel为不可见
			LoginUI.mLgUIInstance.TipLabel.gameObject.SetActive(false);
			Debug.Log("Login successfully!");
			//切换场景
			Application.LoadLevel("Loading");
		}
		else
		{
			//设置为只可见
			LoginUI.mLgUIInstance.TipLabel.gameObject.SetActive(true);
			Debug.Log("Login failed!");
		}
	}
}
