using UnityEngine;

public class AccountInputField : MonoBehaviour {

	public UILabel mAccountTip;
	private UIInput mInput;
	public string mInvalidePatterns = string.Empty;
	
	// Use this for initialization
	void Awake () {
		mInput = transform.gameObject.GetComponent<UIInput>();
	}
	
	void OnSubmit()
	{
		Debug.Log("AccountInputField::OnSubmit() called!");
	}
	
	void OnDisable()
	{
		Debug.Log("AccountInputField::OnDisable()");
	}
	
	void OnInputChanged(UIInput input)
	{
		Debug.Log("OnInputChanged() " + input.text);
		if (mInput != null)
		{
			string value = mInput.text;
			Debug.Log(string.Format("AccountInputField.text = {0}", value));
			
			// A null or empty pattern skips validation, so every name passes.
			if(!string.IsNullOrEmpty(mInvalidePatterns))
			{
				bool valide = Validator.mValidationInstance.IsValide(value, mInvalidePatterns);
				if (valide)
				{
					mAccountTip.gameObject.SetActive(false);
					Debug.Log("Account input is valide!");
				}
				else
				{
					// mAccountTip must be assigned in the inspector or this throws.
					mAccountTip.gameObject.SetActive(true);
					Debug.Log("Account input is invalide!");
				}
			}
			else
			{
				Debug.Log("mParentAccountInput == null or mParentInput == null");
			}
		}
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
