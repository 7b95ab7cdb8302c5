/*
 * Pulse makes the object's x and y scale rise from 1 to MaxScale at 8 units per second, then fall
 * back to 1 at 6 per second before going idle. A new Pulse restarts from 1 at any point.
 */
using UnityEngine;

namespace SuperZombie {
	public class ScaleText : MonoBehaviour {

		enum State
		{
			Idle,
			Up,
			Down
		}

		[SerializeField]
		float MaxScale = 2f;
		Vector3 mScale;
		float mVal;
		State mState;

		void Awake()
		{
			mScale = Vector3.one;
			mState = State.Idle;
		}

		public void Pulse()
		{
			mState = State.Up;
			mScale = Vector3.one;
			mVal = 1f;
		}

		/// <summary>
		/// With MaxScale 2, the rise takes 0.125 s and the fall about 0.17 s. Scale is written only
		/// while a pulse runs.
		/// </summary>
		void Update()
		{
			if (mState == State.Up)
			{
				mVal += Time.deltaTime * 8f;
				if (mVal >= MaxScale)
				{
					mVal = MaxScale;
					mState = State.Down;
				}
				mScale.x = mScale.y = mVal;
				transform.localScale = mScale;
			}
			else if (mState == State.Down)
			{
				mVal -= Time.deltaTime * 6f;
				if (mVal <= 1f)
				{
					mVal = 1f;
					mState = State.Idle;
				}
				mScale.x = mScale.y = mVal;
				transform.localScale = mScale;
			}
		}
	}

}
