/*
 * A referee whose behaviour depends on the game type. In TotalCarnage it can be shot or detonated,
 * which plays a death animation and awards a kill bonus. In other modes bullets pass it by. There,
 * a player holding no power-up who touches it gains a MeatShield and the referee deactivates.
 * Reset plays one of three entry sounds unless the manager's RefDropped flag is set.
 */
using UnityEngine;

namespace SuperZombie {

	public class Referee : NonZombie
	{
		public override void Start ()
		{
			base.Start ();
		}
		
		public override void Reset ()
		{
			base.Reset ();
			mSprite.SetAnimationSet(AnimationSets.RefereeLoop);
			if (!SuperZombieManager.instance.RefDropped)
				AudioManager.instance.Play(AudioClips.RefEntry1 + Random.Range(0,3));
			// Bullet collision is only ever turned off here, so in TotalCarnage the value left by
			// base.Reset stands.
			if (SuperZombieManager.instance.TypeOfGame != GameType.TotalCarnage)
				mBulletCollision = false;
		}

		// Update is called once per frame
		public override void Update () {
			base.Update ();
		}

		public override void CollisionWithBullet ()
		{
			if (SuperZombieManager.instance.TypeOfGame == GameType.TotalCarnage)
			{
				if (!mPlayer.Stuck)
				{
					mSprite.SetAnimationSet(AnimationSets.RefereeMachineGunDeath);
					mPivotOffsetX = 161f;
					mPivotOffsetY = 165f;
					mState = State.Still;
					mCollisionChecks = false;
					AddScoreWithFloater(BonusForKill, true);
					AchievementManager.instance.RefereeDeaths++;
					SuperZombieManager.instance.BloodFactory.SetObject(HitPosition.x, HitPosition.y + 42f, mSpr.depth + 1);
				}
			}
		}
		public override void CollisionWithPlayer ()
		{
			if (SuperZombieManager.instance.TypeOfGame != GameType.TotalCarnage)
			{
				if (!mPlayer.HasAnyPowerUp())
				{
					base.CollisionWithPlayer ();
					mPlayer.PowerUpCollected(PowerUpType.MeatShield);
					Deactivate();
					AchievementManager.instance.RefereesCollected++;
				}
			}
		}

		public override void Detonate ()
		{
			if (SuperZombieManager.instance.TypeOfGame == GameType.TotalCarnage)
			{
				// Both death paths set State.Still, so a referee already killed does not score
				// again when detonated.
				if (mState != State.Still)
				{
					base.Detonate ();
					mCollisionChecks = false;
					mSprite.SetAnimationSet(AnimationSets.RefereeMachineGunDeath);
					mState = State.Still;
					AddScoreWithFloater(BonusForKill, true);
					AchievementManager.instance.RefereeDeaths++;
				}
			}
		}

		public void SetDeath()
		{
			mSprite.SetAnimationSet(AnimationSets.RefDeath);
		}
	}

}
