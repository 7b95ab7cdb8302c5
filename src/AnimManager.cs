/*
 * Holds the table of sprite animation sets, indexed by AnimationSets value, and steps SpriteAnim
 * instances through their frames at each set's rate. UpdateFrame advances one frame once enough
 * time has built up and applies the set's end rule; the getters read sprite names, atlas and frame
 * count from the same table.
 */
using UnityEngine;
using System.Collections.Generic;

namespace SuperZombie
{
	public class AnimManager : MonoBehaviour 
	{
		public static AnimManager instance;
		
		[System.Serializable]
		public class AnimSet
		{
			public string Name;
			public AnimationSets Set;
			public UIAtlas Atlas;
			public bool Loop;
			public float DelayOnLoop;
			public float Rate = 1;
			public bool DeactivateOnEnd;
			public AnimationSets NextOnEnd = AnimationSets.None;
			public int LoopTo;
			public List<string> SpriteNames; 
		}
		     
		[SerializeField]
		public List<AnimSet> Anims;
			

		void Awake()
		{
			instance = this;
		}
		
		public bool UpdateFrame (SpriteAnim spriteAnim)
		{
			// Anims must be ordered to match AnimationSets, because the enum value is used as the
			// list index.
			AnimSet anims = Anims[(int)spriteAnim.AnimSet];
			// Seconds per frame: Rate 12 gives about 0.083, while Rate 0 gives infinity, so the
			// frame never advances.
			float time = 1f/anims.Rate;
			spriteAnim.Delta += Time.deltaTime;

			if (spriteAnim.Delta >= time)
			{
				// Time left over past the frame boundary is dropped, not carried into the next
				// frame.
				spriteAnim.Delta = 0;
				if (++spriteAnim.Frame >= anims.SpriteNames.Count)
				{
					// At the end of a set, Loop takes precedence over DeactivateOnEnd, which takes
					// precedence over NextOnEnd. With none of them set, the last frame is held and
					// the method still returns true.
					if (anims.Loop)
					{
						spriteAnim.Frame = anims.LoopTo;
						spriteAnim.LoopDelay = anims.DelayOnLoop;
						return true;
					}
					
					if (anims.DeactivateOnEnd)
					{
						spriteAnim.Deactivate();
						return false;
					}
					
					if (anims.NextOnEnd != AnimationSets.None)
					{
						spriteAnim.AnimSet = anims.NextOnEnd;
						spriteAnim.Sprite.atlas = GetAtlas(anims.NextOnEnd);
						spriteAnim.Frame = 0;
						spriteAnim.Delta = 0;
						spriteAnim.Sprite.spriteName = GetSpriteName(spriteAnim.Frame, spriteAnim.AnimSet);
						spriteAnim.Sprite.SetDirty();
						return true;
					}
					
					spriteAnim.Frame = anims.SpriteNames.Count - 1;
				}
				return true;
			}
			return false;
		}
		
		public string GetSpriteName (int frame, AnimationSets animSet)
		{
			return Anims[(int)animSet].SpriteNames[frame];
		}

		public UIAtlas GetAtlas (AnimationSets animSet)
		{
			return Anims[(int)animSet].Atlas;
		}
		
		public int GetMaxFrame (AnimationSets animSet)
		{
			return Anims[(int)animSet].SpriteNames.Count;
		}
	}
}
