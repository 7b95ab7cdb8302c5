/*
 * Drives the lawnmower zombie. Contact with a non-immune player ends the game by moving the player
 * onto the mower and playing the lawnmower death animation on the player's sprite. Shots and
 * detonations blow the mower up and leave a scorch mark.
 */
using UnityEngine;

namespace SuperZombie
{	
public class ZombieLawnmower : Zombie
{

	public ZombieLawnmower():base()
	{
		
	}
	
	// Use this for initialization
	public override void Start()
	{
		base.Start();
	}
	
	public override void Reset()
	{
		
		base.Reset();
		mSprite.SetAnimationSet(AnimationSets.LawnmowerZombieDriveLoop);

	}
	
	public override void Deactivate()
	{
		
		base.Deactivate();
	}

	// Update is called once per frame
	public override void Update()
	{
		base.Update();
	}// Update is called once per frame

	public override void CollisionWithPlayer()//characters can override - so players/blookdy_mowers can collide
	{
		// Only immunity protects the player. The mower keeps its drive animation and its state
		// while the player's sprite plays the death.
		if(!mPlayer.Immune)
		{
			AchievementManager.instance.KilledByZombieAchievementChecks(CharType.LawnmowerZombie);
		
			base.CollisionWithPlayer();
	
			mPlayer.Position = mPosition;
			mPlayer.PivotOffsetX = 203;
			mPlayer.PivotOffsetY = 33;
			mPlayer.SetAnimation(AnimationSets.LawnmowerPlayerDeathStart);
			mPlayer.SetUpPosition();
			SuperZombieManager.instance.SetState(GameState.GameOver);
			
		}
	}
	
	public override void CollisionWithBullet()
	{
		// Zombie's bullet handler skips the blood splat for this type, so the hit shows only the
		// scorch mark and the explosion sound.
		base.CollisionWithBullet();
		mSprite.SetAnimationSet(AnimationSets.LawnmowerDetonateStart);
		
		mState = State.Still;
		mCollisionChecks = false;
		AchievementManager.instance.LawnmowerZombiesKilled++;
		PitchManager.instance.AddScorchMark(mPosition.x,mPosition.y);
		AudioManager.instance.Play(AudioClips.LawnMowerExplosion);
	}
	
	public override void Detonate()
	{	if(mState != State.Still)
		{
			base.Detonate();
			
			mCollisionChecks = false;
			mSprite.SetAnimationSet(AnimationSets.LawnmowerDetonateStart);
			mState = State.Still;
			AchievementManager.instance.LawnmowerZombiesKilled++;
			AchievementManager.instance.ZombieKilledByDetonator++;
			PitchManager.instance.AddScorchMark(mPosition.x,mPosition.y);
			
		}
	}
	
}
}
