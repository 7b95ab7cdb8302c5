/*
 * Scales its object up while hovered and back down afterwards, easing the uniform scale toward a
 * target every frame. The reset value is the x scale read in Awake, and hovering adds 0.175, so a
 * box of scale 1 grows toward 1.175.
 */
using UnityEngine;

public class BoxScale : MonoBehaviour {

	private float mResetValue;
	private float mScale;
	private float mTarget;
	private bool mInitialised = false;
    private Vector3 mScaleV = new Vector3();
	
	void Awake () 
	{
		mInitialised = true;
        mResetValue = transform.localScale.x;
		BoxReset();
	}
	
	void Update () 
	{
	    if (mInitialised)
		{
			// Moves 10 percent of the remaining gap each frame, so the easing speed depends on the
			// frame rate.
			mScale = Mathf.Lerp(mScale, mTarget, 0.1f);
			mScaleV.Set(mScale, mScale, mScale);
			transform.localScale = mScaleV;
		}
	}
	
	void OnHover(bool over)
	{
		if (mInitialised)
		{
			mTarget = over ? mResetValue+0.175f : mResetValue;	
		}
	}
	
	void BoxReset()
	{
		if (mInitialised)
		{
			mScale = mTarget = mResetValue;
			mScaleV.Set(mScale, mScale, mScale);
			transform.localScale = mScaleV;
		}
	}
}
