using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Whether the animation should be played forward or backwards.
	/// </summary>
	/// 播放动画的方向
	public enum Direction
	{
		/// <summary>
		/// The numeric values act as a sign, so the direction can be multiplied or negated when a
		/// tween is played.
		/// </summary>
		Reverse = -1,			//反向播放
		/// <summary>
		/// Zero means the direction is chosen from the tween's current state instead of being
		/// fixed.
		/// </summary>
		Toggle = 0,				//切换播放方向
		Forward = 1,			//正向播放
	}

	/// <summary>
	/// Whether the indicated game objects should be enabled or disabled at the end or beginning of the animation.
	/// </summary>
	/// 播放目标对象动画的结束或开始后，目标对象是否可用。
	public enum EnableCondition
	{
		//保持原样
		DoNothing = 0,
		//使它们可用，然后播放动画
		EnableThenPlay = 1,
	}

	/// <summary>
	/// Play the tweening animation on the specified object if the selected condition is met.
	/// </summary>
	/// 当满足选中条件时进行动画播放
	public enum Trigger
	{
		/// OnClick:true, OnClick:false
		/// <summary>
		/// 单击时触发，按下不触发
		/// </summary>
		OnClick = 0,

		/// OnMouseOver:true, OnMouseOut:false
		/// <summary>
		/// 经过时触发，离开时不触发
		/// </summary>
		OnHover = 1,

		/// OnPress(true), OnPress(false)
		/// <summary>
		/// 按下时触发，松开时不触发
		/// </summary>
		OnPress = 2,

		/// OnMouseOver:true
		/// <summary>
		/// 经过时触发
		/// </summary>
		OnHoverTrue = 3,

		/// OnMouseOver:false
		/// <summary>
		/// 离开时触发
		/// </summary>
		OnHoverFalse = 4,

		/// OnPress(true)
		/// <summary>
		/// 按下播放动画时触发
		/// </summary>
		OnPressTrue = 5,

		/// OnPress(false)
		/// <summary>
		/// 松开播放动画时触发
		/// </summary>
		OnPressFalse = 6,

		/// OnActivate(true), OnActivate(false)
		/// <summary>
		/// 选中时触发，不选中时触发
		/// </summary>
		OnActivate = 7,
		/// <summary>
		/// 选中时触发
		/// </summary>
		OnActivateTrue = 8,

		/// OnActivate(false)
		/// <summary>
		/// 不选中时触发
		/// </summary>
		OnActivateFalse = 9,

		//*****************自定义触发条件*****************//
		/// OnDoubleClick
		OnDoubleClick = 10,

		/// OnSelect(true), OnSelect(false)
		OnSelect = 11,

		/// OnSelect(true)
		OnSelectTrue = 12,

		/// OnSelect(false)
		OnSelectFalse = 13,
	}

	/// <summary>
	/// Whether the indicated game objects should be enabled or disabled at the end or beginning of the animation.
	/// </summary>
	/// 当动画播放完或开始后，目标对象是否可用。
	public enum DisableCondition
	{
		/// <summary>
		/// The sign matches the direction that has to finish before the target is disabled.
		/// </summary>
		DisableAfterReverse = -1,	//反向播放完后，不可用
		DoNotDisable = 0,			//保持原样
		DisableAfterForward = 1,	//正向播放完后，不可用
	}
}
