/*
 * Adjusts the UIRoot manual height on each fixed update so a 1024x768 layout always fits the
 * screen width.
 */
using System;
using UnityEngine;

//用于适应多种不同的分辨率，此脚本挂在UIRoot上
public class UIRootExtend : MonoBehaviour {
	public const int ManualWidth = 1024;
  	public const int ManualHeight = 768;
	private  UIRoot _UIRoot;

	void Awake () 
	{
		 _UIRoot = GetComponent<UIRoot>();
	}

	void FixedUpdate()
	{
		// Taller screens get a larger height: at 1280x1024 the ratio is 0.8, which is above 0.75,
		// so the height becomes 1024/1280×1024 = 819.2, rounded to 819.
		if((Convert.ToSingle(Screen.height) / Screen.width) >  (Convert.ToSingle(ManualHeight) / ManualWidth))
		{
			//计算实际的 tmanualHeight
			_UIRoot.manualHeight = Mathf.RoundToInt((Convert.ToSingle(ManualWidth)) / Screen.width * Screen.height);
		}else{
			//不需要矫正，按照手工设定的来
			_UIRoot.manualHeight = ManualHeight;
		}
	}
}
