/*
 * A collectable pickup that holds one PowerUpType. SetType resets the base object, stores the
 * type, and sets the animation, offset and size of a child "Item" sprite for that type. Each
 * frame, Update gives the item sprite the base sprite's depth so the two draw as one. On player
 * contact, the stored type goes to the player. A Detonator also leaves a scorch mark at the
 * pickup's position. The object then deactivates.
 */
using UnityEngine;

namespace SuperZombie {
	public class PowerUp : NonZombie
	{
		SpriteAnim mItemSpriteAnim;
		UISprite mItemSprite;
		PowerUpType mType;

		public override void Start ()
		{
			// Start needs a child named Item that has both a SpriteAnim and a UISprite. If the
			// child is missing, pt is null and the GetComponent calls throw.
			Transform pt = transform.Find("Item");
			mItemSpriteAnim = pt.GetComponent<SpriteAnim>();
			mItemSprite = pt.GetComponent<UISprite>();
			base.Start ();
			// This is assigned after base.Start, so it replaces any value the base sets there.
			mHeightCheck = 36;
		}

		public override void Reset ()
		{
			base.Reset ();
			mSprite.SetAnimationSet(AnimationSets.PowerUpBase);
		}

		public void SetType(PowerUpType pUp)
		{
			Reset();
			mType = pUp;

			// A type with no branch here, such as MeatShield, keeps whatever item animation and
			// layout the sprite last had, because Reset does not touch the item sprite.
			if (pUp == PowerUpType.ChainSaw)
			{
				mItemSpriteAnim.SetAnimationSet(AnimationSets.PowerUpChainSawLoop);
				mItemSprite.transform.localPosition = new Vector3(13, 43, 0);
				mItemSprite.width = 128;
				mItemSprite.height = 64;
			}
			else if (pUp == PowerUpType.MachineGun)
			{
				mItemSpriteAnim.SetAnimationSet(AnimationSets.PowerUpMachineGunLoop);
				mItemSprite.transform.localPosition = new Vector3(0, 43, 0);
				mItemSprite.width = 64;
				mItemSprite.height = 64;
			}
			else if (pUp == PowerUpType.Charge)
			{
				mItemSpriteAnim.SetAnimationSet(AnimationSets.PowerUpChargeLoop);
				mItemSprite.transform.localPosition = new Vector3(8, 38, 0);
				mItemSprite.width = 90;
				mItemSprite.height = 64;
			}
			else if (pUp == PowerUpType.Detonator)
			{
				mItemSpriteAnim.SetAnimationSet(AnimationSets.PowerUpDetonatorLoop);
				mItemSprite.transform.localPosition = new Vector3(19, 30, 0);
				mItemSprite.width = 128;
				mItemSprite.height = 128;
			}
			else if (pUp == PowerUpType.Pheromone)
			{
				mItemSpriteAnim.SetAnimationSet(AnimationSets.PowerUpPheromoneLoop);
				mItemSprite.transform.localPosition = new Vector3(-17, 14, 0);
				mItemSprite.width = 128;
				mItemSprite.height = 160;
			}

		}

		// Update is called once per frame
		public override void Update () {
			base.Update ();
			mItemSprite.depth = mSpr.depth;
		}

		public override void CollisionWithPlayer ()
		{
			base.CollisionWithPlayer ();
			mPlayer.PowerUpCollected(mType);
			if (mType == PowerUpType.Detonator)
			{
				PitchManager.instance.AddScorchMark(mPosition.x,mPosition.y);
			}
			Deactivate();
		}
		
	}

}
