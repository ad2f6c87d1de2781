// Stand-in for NGUI's UIInput and UILabel: an input whose text, when it changes, is sent as
// OnInputChanged to its GameObject; a label, shown and hidden through its GameObject.
using UnityEngine;

public class UILabel : MonoBehaviour
{
}

public class UIInput : MonoBehaviour
{
	private string mText = string.Empty;

	public string text
	{
		get { return mText; }
		set
		{
			if (mText != value)
			{
				mText = value;
				gameObject.SendMessage("OnInputChanged", this);
			}
		}
	}
}
