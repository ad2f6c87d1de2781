// Stand-in for NGUI's UITweener and TweenPosition: Play runs the tween forward or backward over its
// duration, a step each frame, and onFinished is called on the frame that it reaches its end.
using System;
using AnimationOrTween;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public delegate void OnFinished(UITweener tween);

	public OnFinished onFinished;
	public float duration = 1f;
	private float mFactor;
	private Direction mDirection;
	private bool mPlaying;

	public void Play(bool forward)
	{
		mDirection = forward ? Direction.Forward : Direction.Reverse;
		mPlaying = true;
	}

	protected void Update()
	{
		if (!mPlaying)
		{
			return;
		}
		mFactor = Math.Clamp(mFactor + (int)mDirection * Time.deltaTime / duration, 0f, 1f);
		OnUpdate(mFactor);
		if (mFactor == (mDirection == Direction.Forward ? 1f : 0f))
		{
			mPlaying = false;
			if (onFinished != null)
			{
				onFinished(this);
			}
		}
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}
