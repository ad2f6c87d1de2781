using System.Collections;
using UnityEngine;

public class LoadingProcess : MonoBehaviour {

	private UIScrollBar 	mProcessScrollBar;		//进度条块
	private float			mCurrentProcessPer = 0.0f;
	private bool			mIsLoadingComplete = false;

	// Use this for initialization
	public void Awake () {
		mProcessScrollBar = gameObject.GetComponent<UIScrollBar>();
	}
	
	void Start ()
	{
		StartCoroutine (UpdateProcessBar ());
	}

	// Update is called once per frame
	void Update () {
	}

	private IEnumerator UpdateProcessBar()
	{
		if (mProcessScrollBar != null && !mIsLoadingComplete)
		{
			int executecount = 10;
			float intervaltime = 0.5f;
			// Ten steps of a tenth fill the bar in about 5 seconds.
			for (int i = 0; i < executecount; i++)
			{
				mCurrentProcessPer += (1 / (float)executecount);
				mProcessScrollBar.barSize = mCurrentProcessPer;
				yield return new WaitForSeconds(intervaltime);
			}
			mIsLoadingComplete = true;
			// Only starts when the scroll bar component exists; otherwise the scene never changes.
			Application.LoadLevel("Game");
		}
	}
}
