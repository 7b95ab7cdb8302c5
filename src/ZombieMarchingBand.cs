/*
 * Drives all five marching band zombies with one class. Every animation is chosen from
 * CharacterType through the same five-way if/else chain, where any type other than MarchingBand0
 * to MarchingBand3 takes the MarchingBand4 set. Contact resolves in priority order to a chainsaw
 * kill, a sprint or meat-shield kill, no effect for an immune player, or the player's death.
 * Bullets and detonations play the band member's own death animation and add to
 * MarchingBandKilled.
 */
using UnityEngine;

namespace SuperZombie
{	
public class ZombieMarchingBand : Zombie
{

	public ZombieMarchingBand():base()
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
		// Picks the walk set for the band member; for example, MarchingBand2 (value 4) gets
		// MarchingBand2Walk (value 13).
		if(CharacterType == CharType.MarchingBand0)
			mSprite.SetAnimationSet(AnimationSets.MarchingBand0Walk);
		else if(CharacterType == CharType.MarchingBand1)
		  mSprite.SetAnimationSet(AnimationSets.MarchingBand1Walk);
		else if(CharacterType == CharType.MarchingBand2)
		  mSprite.SetAnimationSet(AnimationSets.MarchingBand2Walk);
		else if(CharacterType == CharType.MarchingBand3)
		  mSprite.SetAnimationSet(AnimationSets.MarchingBand3Walk);
		else
		  mSprite.SetAnimationSet(AnimationSets.MarchingBand4Walk);

	}

	// Update is called once per frame
	public override void Update()
	{
		base.Update();
	}// Update is called once per frame

	public override void CollisionWithPlayer()//characters can override - so players/zombie_walks can collide
	{
		base.CollisionWithPlayer();
	
		// The chainsaw is tested first, so it wins even when the player is also immune or
		// sprinting.
		if(mPlayer.ChainSawActive())
		{
		if(CharacterType == CharType.MarchingBand0)
			mSprite.SetAnimationSet(AnimationSets.MarchingBand0ChainSawStart);
		else if(CharacterType == CharType.MarchingBand1)
		  mSprite.SetAnimationSet(AnimationSets.MarchingBand1ChainSawStart);
		else if(CharacterType == CharType.MarchingBand2)
		  mSprite.SetAnimationSet(AnimationSets.MarchingBand2ChainSawStart);
		else if(CharacterType == CharType.MarchingBand3)
		  mSprite.SetAnimationSet(AnimationSets.MarchingBand3ChainSawStart);
		else
		  mSprite.SetAnimationSet(AnimationSets.MarchingBand4ChainSawStart);
			

			AddScoreWithFloater(BonusForKill,true);

			AchievementManager.instance.ZombieKilledByChainsaw++;
			AchievementManager.instance.MarchingBandKilled++;
			AudioManager.instance.Play(AudioClips.ChainSawHit1+Random.Range(0,3));
			AudioManager.instance.Play(AudioClips.ZombieDeath1+Random.Range(0,3));
		
		}
		else if(mPlayer.SprintActive()||mPlayer.MeatShieldActive())
		{
			if(CharacterType == CharType.MarchingBand0)
				mSprite.SetAnimationSet(AnimationSets.MarchingBand0SprintDeath);
			else if(CharacterType == CharType.MarchingBand1)
			  mSprite.SetAnimationSet(AnimationSets.MarchingBand1SprintDeath);
			else if(CharacterType == CharType.MarchingBand2)
			  mSprite.SetAnimationSet(AnimationSets.MarchingBand2SprintDeath);
			else if(CharacterType == CharType.MarchingBand3)
			  mSprite.SetAnimationSet(AnimationSets.MarchingBand3SprintDeath);
			else
			  mSprite.SetAnimationSet(AnimationSets.MarchingBand4SprintDeath);
			
			// When sprint and meat shield are both active, the shield is hit and a charge kill is
			// also counted.
			if(mPlayer.MeatShieldActive())
			{
				
				mPlayer.HitMeatShield(this.CharacterType);
			}
			if(mPlayer.SprintActive())AchievementManager.instance.ZombieKilledByCharging++;
			
			AddScoreWithFloater(BonusForKill,true);
			AchievementManager.instance.MarchingBandKilled++;
			AudioManager.instance.Play(AudioClips.ZombieDeath1+Random.Range(0,3));
			
		}
		else if(mPlayer.Immune)
		{
			// Returning here skips the two lines at the end, so an immune player's touch leaves
			// the band member walking with collisions still on. The chainsaw and sprint branches
			// above still kill even when the player is immune.
			return;
		}
		else if(!mPlayer.HasPowerUp(PowerUpType.Pheromone)&& !mPlayer.HasPowerUp(PowerUpType.MachineGun))
		{
			// The actual band type is passed, so the achievement checks see which of the five
			// members killed the player.
			AchievementManager.instance.KilledByZombieAchievementChecks(CharacterType);
		
			if(CharacterType == CharType.MarchingBand0)
				mSprite.SetAnimationSet(AnimationSets.MarchingBand0PlayerDeathStart);
			else if(CharacterType == CharType.MarchingBand1)
			  mSprite.SetAnimationSet(AnimationSets.MarchingBand1PlayerDeathStart);
			else if(CharacterType == CharType.MarchingBand2)
			  mSprite.SetAnimationSet(AnimationSets.MarchingBand2PlayerDeathStart);
			else if(CharacterType == CharType.MarchingBand3)
			  mSprite.SetAnimationSet(AnimationSets.MarchingBand3PlayerDeathStart);
			else
			  mSprite.SetAnimationSet(AnimationSets.MarchingBand4PlayerDeathStart);
			mPlayer.Hide();
			SuperZombieManager.instance.SetState(GameState.GameOver);

		}
		// This is reached after every branch except the immune return, including when the player
		// holds pheromone or the machine gun. The band member stops and stops colliding, and in
		// that last case it keeps its current animation.
		mCollisionChecks = false;
		mState = State.Still;
	}
	
	public override void CollisionWithBullet()
	{
		base.CollisionWithBullet();
		if(CharacterType == CharType.MarchingBand0)
		  mSprite.SetAnimationSet(AnimationSets.MarchingBand0MachineGunDeath);
		else if(CharacterType == CharType.MarchingBand1)
		  mSprite.SetAnimationSet(AnimationSets.MarchingBand1MachineGunDeath);
		else if(CharacterType == CharType.MarchingBand2)
		  mSprite.SetAnimationSet(AnimationSets.MarchingBand2MachineGunDeath);
		else if(CharacterType == CharType.MarchingBand3)
		  mSprite.SetAnimationSet(AnimationSets.MarchingBand3MachineGunDeath);
		else
		  mSprite.SetAnimationSet(AnimationSets.MarchingBand4MachineGunDeath);
		
		
		
		mState = State.Still;
		mCollisionChecks = false;
		
		AchievementManager.instance.MarchingBandKilled++;
		// Offsets 0 to 2 pick ZombieDeath1 to ZombieDeath3.
		AudioManager.instance.Play(AudioClips.ZombieDeath1+Random.Range(0,3));
		
	}
	
	public override void Detonate()
	{	
		// The Still check prevents a second score and count for a band member already stopped by
		// contact or a bullet.
		if(mState != State.Still)
		{
			base.Detonate();
			
			mCollisionChecks = false;
			if(CharacterType == CharType.MarchingBand0)
				mSprite.SetAnimationSet(AnimationSets.MarchingBand0Detonate);
			else if(CharacterType == CharType.MarchingBand1)
			  mSprite.SetAnimationSet(AnimationSets.MarchingBand1Detonate);
			else if(CharacterType == CharType.MarchingBand2)
			  mSprite.SetAnimationSet(AnimationSets.MarchingBand2Detonate);
			else if(CharacterType == CharType.MarchingBand3)
			  mSprite.SetAnimationSet(AnimationSets.MarchingBand3Detonate);
			else
			  mSprite.SetAnimationSet(AnimationSets.MarchingBand4Detonate);
			mState = State.Still;
			AchievementManager.instance.ZombieKilledByDetonator++;
			AchievementManager.instance.MarchingBandKilled++;
		}
	}
	
}
}
