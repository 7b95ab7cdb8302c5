/*
 * At Start, runs the configured animation set on the SpriteAnim of the same object. With
 * RandomFrame it begins at a random frame. Unless RandomDelta was set false, it then picks another
 * random frame within the set's sprite-name count.
 */
using System;
using UnityEngine;

namespace SuperZombie {

	public class SZSprite : MonoBehaviour
	{
		public AnimationSets AnimSet;
		public bool RandomFrame;
		bool mRandomDelta = true;
		public bool RandomDelta { set { mRandomDelta = value;} }
		// Use this for initialization
		void Start () {
			SetSprite ();
		}

		public void SetSprite()
		{
			SpriteAnim sa = GetComponent<SpriteAnim>();
			if (RandomFrame)
			{
				sa.SetAnimationSetWithRandomFrame(AnimSet);
				if (mRandomDelta)
					sa.Frame = UnityEngine.Random.Range(0,AnimManager.instance.Anims[(int)AnimSet].SpriteNames.Count);
			}
			else
				sa.SetAnimationSet(AnimSet);
		}
	}
}
