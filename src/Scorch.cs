/*
 * A scorch mark fixed to a point on the scrolling pitch. Each frame, Update places it at its
 * stored x minus the pitch's current offset. It resets, which disables it, once its right edge
 * (268 past its x) reaches -960 or less.
 */
using UnityEngine;

namespace SuperZombie {
	public class Scorch : MonoBehaviour {
		bool mActive;
		float mPitchOffset;

		void Start()
		{
			Reset();
		}
		public void Reset()
		{
			gameObject.SetActive(false);
			mActive = false;
		}

		void Update()
		{
			if (mActive)
			{
				Vector3 tPos = transform.localPosition;
				tPos.x = mPitchOffset - PitchManager.instance.Offset;
				transform.localPosition = tPos;
				float rightX = tPos.x + 268f;
				if (rightX <= -960f)
				{
					Reset();
				}
			}
		}

		public void Activate(float x, float y, float pitchOffset)
		{
			mPitchOffset = x;
			mActive = true;
			transform.localPosition = new Vector3(mPitchOffset - PitchManager.instance.Offset, y, 0f);
			// The int overload of Random.Range excludes its maximum, so the rotation is a whole
			// angle from 0 to 359.
			transform.localEulerAngles = new Vector3(0, 0, Random.Range(0,360)); 
			gameObject.SetActive(true);
		}
	}

}
