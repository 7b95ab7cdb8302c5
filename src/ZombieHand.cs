/*
 * Drives the zombie hand, which spawns at a random x across the pitch. On contact, a chainsaw
 * kills it, and sprint, meat shield or the machine gun kill it with the sprint death animation.
 * Otherwise it grabs the player, hiding itself and moving onto the player until HandReleased makes
 * it visible again. Shots and detonations kill it as they do the other zombies.
 */
using UnityEngine;

namespace SuperZombie
{	
public class ZombieHand : Zombie
{

	public ZombieHand():base()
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
		mSprite.SetAnimationSet(AnimationSets.HandSpawn);
		// Hands appear at a random x between the pitch offset and the screen edge.
		mPosition.x = SuperZombieManager.instance.PitchMan.Offset + Random.Range(0f,SuperZombieManager.ScreenEdge);
	}

	// Update is called once per frame
	public override void Update()
	{
		base.Update();
	}// Update is called once per frame

	public override void CollisionWithPlayer()//characters can override - so players/big_zombie_walks can collide
	{
		base.CollisionWithPlayer();
		if(mPlayer.ChainSawActive())
		{
			mCollisionChecks = false;
			mSprite.SetAnimationSet(AnimationSets.HandChainsawDeathStart);
			mState = State.Still;
			AddScoreWithFloater(BonusForKill,true);
			AchievementManager.instance.ZombieHandsKilled++;
			AchievementManager.instance.ZombieKilledByChainsaw++;
			AudioManager.instance.Play(AudioClips.ChainSawHit1+Random.Range(0,3));
			
		}
		else if(mPlayer.SprintActive()||mPlayer.MeatShieldActive()||mPlayer.HasPowerUp(PowerUpType.MachineGun))
		{
			// Unlike the other zombies, a hand also dies on contact with a player holding the
			// machine gun.
			mCollisionChecks = false;
			mSprite.SetAnimationSet(AnimationSets.HandSprintDeath);
			mState = State.Still;
			if(mPlayer.MeatShieldActive())
			{
				
				mPlayer.HitMeatShield(this.CharacterType);
			}
			
			AddScoreWithFloater(BonusForKill,true);
			AchievementManager.instance.ZombieHandsKilled++;
			if(mPlayer.SprintActive())AchievementManager.instance.ZombieKilledByCharging++;
		}
		else if(!mPlayer.HasPowerUp(PowerUpType.Pheromone) && !mPlayer.IgnoreHandGrab)
		{
			// Immunity is not checked here: any player without pheromone or IgnoreHandGrab is
			// grabbed. The hand turns invisible, stops colliding and moves to the player's
			// position.
			mPlayer.GrabbedByHand(this);
			mSpr.alpha = 0;
			mCollisionChecks = false;
			mPosition = mPlayer.Position;
		}
		
		
	}
	
	public void HandReleased()
	{
		
		// Only visibility is restored; collision checks stay off and the state is unchanged.
		mSpr.alpha = 1f;
	}
	
	public override void CollisionWithBullet()
	{
		base.CollisionWithBullet();
		mSprite.SetAnimationSet(AnimationSets.HandMachineGunDeath);
		
		mState = State.Still;
		mCollisionChecks = false;
		AchievementManager.instance.ZombieHandsKilled++;
	}
	
	public override void Detonate()
	{	if(mState != State.Still)
		{
			base.Detonate();
			
			mCollisionChecks = false;
			mSprite.SetAnimationSet(AnimationSets.HandDetonate);
			mState = State.Still;
			AchievementManager.instance.ZombieHandsKilled++;
			AchievementManager.instance.ZombieKilledByDetonator++;
		}
	}
	
}
}
