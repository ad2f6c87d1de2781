// Stand-in for NGUI's UISlider and UIPopupList: a change of the slider's value, or the choice of a
// selection, is sent as functionName to eventReceiver.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName;
	private float mValue;

	public float sliderValue
	{
		get { return mValue; }
		set
		{
			value = Math.Clamp(value, 0f, 1f);
			if (mValue != value)
			{
				mValue = value;
				eventReceiver.SendMessage(functionName, value);
			}
		}
	}
}

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public GameObject eventReceiver;
	public string functionName;
	private string mSelection;

	public string selection
	{
		get { return mSelection; }
		set
		{
			if (mSelection != value)
			{
				mSelection = value;
				eventReceiver.SendMessage(functionName, value);
			}
		}
	}
}
