/*
 * Cheerleader character whose behaviour depends on the game mode. In Total Carnage it can be shot
 * or detonated and plays a death animation. In every other mode bullets pass through it, and
 * touching the player counts as a rescue with a cheer and a random voice clip. In Babe Magnet,
 * spawn heights follow a shared random walk.
 */
using UnityEngine;

namespace SuperZombie
{
	public class CheerLeader : NonZombie 
	{
		/// <summary>
		/// Shared by all cheerleaders; each Start sets it back to 0, and each Reset in Babe Magnet
		/// steps it by 20 and clamps it to -287..226.
		/// </summary>
		public static float	BabeMagnetPositionY;
		
		public override void Start()
		{
			BabeMagnetPositionY = 0;
			
			base.Start();
		}
 
		public override void Reset()
		{
			base.Reset();
			
			mSprite.SetAnimationSet( AnimationSets.CheerLeaderLoop );
			
			// check for babe magnet reset position/pivot
			if( SuperZombieManager.instance.TypeOfGame == GameType.BabeMagnet )
			{
				// Values 51 to 99 step up, so upward steps come 49 times in 100 and downward steps
				// 51 times.
				if( Random.Range( 0, 100 ) > 50 )
				{
					BabeMagnetPositionY += 20;
				}
				else
				{
					BabeMagnetPositionY -= 20;
				}
				
				BabeMagnetPositionY = Mathf.Clamp( BabeMagnetPositionY, -287, 226 );
				
				mPosition.y = BabeMagnetPositionY;
			}
			
			// remove bullet collisions checks for all but total carnage
			if( SuperZombieManager.instance.TypeOfGame != GameType.TotalCarnage )
			{
				mBulletCollision = false;
			}
		}
		
		public override void Update () 
		{
			base.Update();
		}
		
		public override void CollisionWithBullet()
		{
			if( SuperZombieManager.instance.TypeOfGame == GameType.TotalCarnage )
			{
				mPivotOffsetX = 161;
				mPivotOffsetY = 165;
				
				mSprite.SetAnimationSet( AnimationSets.CheerLeaderMachineGunDeath );
				
				// Stopping movement and checks keeps further bullets and the player from
				// triggering it again.
				mState = State.Still;

				mCollisionChecks = false;
				
				AddScoreWithFloater( BonusForKill, true );
				AchievementManager.instance.CheerleaderMachineGunDeath++;
				AchievementManager.instance.CheerleaderDeaths++;
	            
				SuperZombieManager.instance.BloodFactory.SetObject( HitPosition.x, HitPosition.y + 42, mSpr.depth + 1 );
			}
		}
		
		public override void CollisionWithPlayer()
		{ 
			base.CollisionWithPlayer();

			if( SuperZombieManager.instance.TypeOfGame != GameType.TotalCarnage )
			{
				mSprite.SetAnimationSet( AnimationSets.CheerLeaderCheerLoop );
				
				mState = State.Still;

				mCollisionChecks = false;
				
				AchievementManager.instance.CollectCheerleader();
				mZombieManager.SetCheerleaderHUD();
			
				// Values 0 to 7 pick one of the cheer clips from CheerleaderSaved1, and 8 plays an
				// announcer line instead.
				int rnd = Random.Range( 0, 9 );
				
				if( rnd == 8 )
				{ 
					SuperZombieManager.instance.TheAnnouncer.Play( AnnouncerClips.cheerleaderSaved09, false );
				}
				else
				{ 
					AudioManager.instance.Play( AudioClips.CheerleaderSaved1 + rnd, false );
				}
			}
		}

		public override void Detonate()
		{
			if( SuperZombieManager.instance.TypeOfGame == GameType.TotalCarnage )
			{
				// Skips a cheerleader already stopped, so one that is already dead is not scored
				// twice.
				if( mState != NonZombie.State.Still )
				{
					base.Detonate();
					mCollisionChecks = false;
					mSprite.SetAnimationSet( AnimationSets.CheerLeaderMachineGunDeath );
					mState = State.Still;
					
					AddScoreWithFloater( BonusForKill, true );
					AchievementManager.instance.CheerleaderDeaths++;
				}
			}
		}
	}
}
