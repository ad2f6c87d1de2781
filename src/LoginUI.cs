using UnityEngine;

public class LoginUI : MonoBehaviour
{
	public GameObject mAccountText;
	public GameObject mPassWordText;
	public GameObject mTipText;	
	
	private UIInput mAccountInput;
	private UIInput mPassWordInput;
	private UILabel mTipLabel;
	
	//在Awake的时候创建实例
	public static LoginUI mLgUIInstance = null;		//Static instance of LoginUI which allows it to be accessed by any other script.
	
	public UIInput AccountInput{
		get{return mAccountInput;}
	}
	public UIInput PassWordInput{
		get{return mPassWordInput;}
	}	
	public UILabel TipLabel{
		get{return mTipLabel;}
	}	
	
	
	void Awake()
	{
		// Runs before the singleton check, so a duplicate LoginUI still triggers Init again.
		GameConfigurationManager.mGCMInstance.Init();		
		
		//Check if instance already exists
		if (mLgUIInstance == null) 
		{
			//if not, set instance to this
			mLgUIInstance = this;
		}
		//If instance already exists and it's not this:
		else if (mLgUIInstance != this) 
		{
			//Then destroy this. This enforces our singleton pattern, meaning there can only ever be one instance of a loginUI.
			Destroy (gameObject);
		}
		if(mAccountText !=  null)
		{
			mAccountInput = mAccountText.GetComponent<UIInput>();
		}
		if(mPassWordText !=  null)
		{
			mPassWordInput = mPassWordText.GetComponent<UIInput>();	
		}
		if(mTipText !=  null)
		{
			mTipLabel = mTipText.GetComponent<UILabel>();
		}
	}

	void Start ()
	{
		
	}

	// Update is called once per frame
	void Update () {
	}
}
