// Stand-in for NGUI's UIScrollBar and UIRoot: a bar's size, kept within 0 to 1, and the root's
// manualHeight.
using System;
using UnityEngine;

public class UIScrollBar : MonoBehaviour
{
	private float mBarSize;

	public float barSize
	{
		get { return mBarSize; }
		set { mBarSize = Math.Clamp(value, 0f, 1f); }
	}
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight;
}
