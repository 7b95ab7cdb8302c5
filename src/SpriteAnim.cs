/*
 * Plays an animation set on the UISprite of the same object, with AnimManager supplying atlases,
 * frame advancing and sprite names. SetAnimationSet swaps the atlas and rewinds to frame 0. Update
 * first waits out any LoopDelay, then has AnimManager.UpdateFrame advance this instance. It
 * renames the sprite only when UpdateFrame returns true. Nothing plays while the set is None.
 */
using UnityEngine;

namespace SuperZombie
{
	public class SpriteAnim : MonoBehaviour {

		int mFrame;
		float mDelta;
		AnimationSets mAnim;
		UISprite mSpr;
		float mLoopDelay;

		public int Frame { get { return mFrame; } set { mFrame = value; } }
		public float Delta { get { return mDelta; } set { mDelta = value; } }
		/// <summary>
		/// Setting AnimSet here rewinds frame and delta but, unlike SetAnimationSet, leaves the
		/// atlas and sprite name unchanged.
		/// </summary>
		public AnimationSets AnimSet { get { return mAnim; } set { mAnim = value; mFrame = 0; mDelta = 0f; } }
		public UISprite Sprite { get { return mSpr; } }
		public float LoopDelay { get { return mLoopDelay; } set { mLoopDelay = value; } }

		void Awake()
		{
			mSpr = GetComponent<UISprite>();
			mLoopDelay = 0;
			mFrame = 0;
			mDelta = 0f;
			mAnim = AnimationSets.None;
		}

		void Update()
		{
			if (mAnim != AnimationSets.None)
			{
				if (mLoopDelay > 0f)
				{
					mLoopDelay -= Time.deltaTime;
				}
				else if (AnimManager.instance.UpdateFrame(this))
				{
					mSpr.spriteName = AnimManager.instance.GetSpriteName(mFrame,mAnim);
				}
			}
		}

		public void SetAnimationSet(AnimationSets aSet)
		{
			mAnim = aSet;
			mSpr.atlas = AnimManager.instance.GetAtlas(aSet);
			Reset();
		}

		public void Reset()
		{
			mFrame = 0;
			mDelta = 0f;
			mLoopDelay = 0;
			mSpr.spriteName = AnimManager.instance.GetSpriteName(mFrame,mAnim);
			mSpr.SetDirty();
		}

		public void SetAnimationSetWithRandomFrame(AnimationSets aSet)
		{
			SetAnimationSet(aSet);
			// The frame is chosen after Reset, so the sprite shows frame 0 until Update next
			// changes the frame.
			mFrame = UnityEngine.Random.Range(0,AnimManager.instance.GetMaxFrame(aSet));
		}

		public void Deactivate()
		{
			gameObject.SetActive(false);
		}

	}
}
