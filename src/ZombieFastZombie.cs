/*
 * Resolves contact, bullet and detonator hits for the fast zombie. On contact, the player's state
 * picks one outcome in priority order: a chainsaw kill, a sprint or meat-shield kill, or the
 * player's death unless immunity, pheromone or the machine gun protects them. Every kill branch
 * freezes the zombie as Still with collisions off, so the Still check in Detonate stops a dead
 * zombie from being counted again.
 */
using UnityEngine;

namespace SuperZombie
{	
public class ZombieFastZombie : Zombie
{

	public ZombieFastZombie():base()
	{
		
	}
	
	
	public override void Start()
	{
		base.Start();
	}
	
	public override void Reset()
	{
		base.Reset();
		mSprite.SetAnimationSet(AnimationSets.FastZombieWalk);
	}
	
	// Update is called once per frame
	

	public override void Update()
	{
		base.Update();
	}// Update is called once per frame

	public override void CollisionWithPlayer()//characters can override - so players/zombie_walks can collide
	{
		
		base.CollisionWithPlayer();
		if(mPlayer.ChainSawActive())
		{
			mCollisionChecks = false;
			mSprite.SetAnimationSet(AnimationSets.FastZombieChainSawDeathLoop);
			mState = State.Still;
			AddScoreWithFloater(BonusForKill,true);
			AchievementManager.instance.FastZombiesKilled++;
			AchievementManager.instance.ZombieKilledByChainsaw++;
			AchievementManager.instance.FastZombieKilledByChainsaw++;
			// The int overload of Random.Range excludes its maximum, so offsets 0 to 2 pick
			// ChainSawHit1 to 3 here and ZombieDeath1 to 3 on the next line.
			AudioManager.instance.Play(AudioClips.ChainSawHit1+Random.Range(0,3));
			AudioManager.instance.Play(AudioClips.ZombieDeath1+Random.Range(0,3));
			
		}
		else if(mPlayer.SprintActive()||mPlayer.MeatShieldActive())
		{
			mCollisionChecks = false;
			mSprite.SetAnimationSet(AnimationSets.FastZombieSprintDeath);
			mState = State.Still;
			// When sprint and meat shield are both active, the shield takes the hit and the kill
			// also counts as a charge kill.
			if(mPlayer.MeatShieldActive())
			{
				
				mPlayer.HitMeatShield(this.CharacterType);
			}
			
			AddScoreWithFloater(BonusForKill,true);
			AchievementManager.instance.FastZombiesKilled++;
			if(mPlayer.SprintActive())AchievementManager.instance.ZombieKilledByCharging++;
			AudioManager.instance.Play(AudioClips.ZombieDeath1+Random.Range(0,3));
		}
		else if(!mPlayer.Immune&&!mPlayer.HasPowerUp(PowerUpType.Pheromone)&&!mPlayer.HasPowerUp(PowerUpType.MachineGun))
		{
			// This is reached only without a chainsaw, sprint or meat shield. A protected player
			// leaves the zombie moving, with its collision checks still on.
			AchievementManager.instance.KilledByZombieAchievementChecks(CharType.FastZombie);
			
			mSprite.SetAnimationSet(AnimationSets.FastZombiePlayerDeathStart);
			mState = State.Still;
			mCollisionChecks = false;
			mPlayer.Hide();
			
			SuperZombieManager.instance.SetState(GameState.GameOver);
		}	
		
	}
	
	public override void CollisionWithBullet()
	{
		base.CollisionWithBullet();
		
		mSprite.SetAnimationSet(AnimationSets.FastZombieMachineGunDeath);
		mState = State.Still;
		
		mCollisionChecks = false;
		AchievementManager.instance.FastZombiesKilled++;
		AudioManager.instance.Play(AudioClips.ZombieDeath1+Random.Range(0,3));
	}
	
	public override void Detonate()
	{
		if(mState != State.Still)
		{
			base.Detonate();
		
			mCollisionChecks = false;
			mSprite.SetAnimationSet(AnimationSets.FastZombieDetonate);
			mState = State.Still;
			AchievementManager.instance.ZombieKilledByDetonator++;
			AchievementManager.instance.FastZombiesKilled++;
		}
	}
	
}
}
