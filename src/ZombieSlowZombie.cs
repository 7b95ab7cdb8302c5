/*
 * Resolves hits on the slow zombie with the same contact priority as the fast zombie: a chainsaw
 * kill, a sprint or meat-shield kill, or the player's death unless immunity, pheromone or the
 * machine gun protects them. Bullets and detonations play its own death animations, freeze it as
 * Still and add to SlowZombiesKilled.
 */
using UnityEngine;

namespace SuperZombie
{	
public class ZombieSlowZombie : Zombie
{

	public ZombieSlowZombie():base()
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
		mSprite.SetAnimationSet(AnimationSets.SlowZombieWalk);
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
			mSprite.SetAnimationSet(AnimationSets.SlowZombieChainSawDeathStart);
			mState = State.Still;
			AddScoreWithFloater(BonusForKill,true);
			AchievementManager.instance.SlowZombiesKilled++;
			AchievementManager.instance.ZombieKilledByChainsaw++;
			// Random.Range(0,3) gives 0 to 2, choosing ChainSawHit1 to 3 here and ZombieDeath1 to
			// 3 on the next line.
			AudioManager.instance.Play(AudioClips.ChainSawHit1+Random.Range(0,3));
			AudioManager.instance.Play(AudioClips.ZombieDeath1+Random.Range(0,3));
			
		}
		else if(mPlayer.SprintActive()||mPlayer.MeatShieldActive())
		{
			mCollisionChecks = false;
			mSprite.SetAnimationSet(AnimationSets.SlowZombieSprintDeath);
			mState = State.Still;
			// A meat-shield kill passes this zombie's type to the player, and a charge kill is
			// counted only when sprint is active.
			if(mPlayer.MeatShieldActive())
			{
				mPlayer.HitMeatShield(this.CharacterType);
			}
			
			AddScoreWithFloater(BonusForKill,true);
			AchievementManager.instance.SlowZombiesKilled++;
			 if(mPlayer.SprintActive())AchievementManager.instance.ZombieKilledByCharging++;
			AudioManager.instance.Play(AudioClips.ZombieDeath1+Random.Range(0,3));
		}
		else if(!mPlayer.Immune && !mPlayer.HasPowerUp(PowerUpType.Pheromone)&&!mPlayer.HasPowerUp(PowerUpType.MachineGun))
		{
			// The achievement checks run before the player is hidden and the game switches to
			// GameOver.
			AchievementManager.instance.KilledByZombieAchievementChecks(CharType.SlowZombie);
			mSprite.SetAnimationSet(AnimationSets.SlowZombiePlayerDeathStart);
			mState = State.Still;
			mPlayer.Hide();
			SuperZombieManager.instance.SetState(GameState.GameOver);

		}	
		
	}
	
	public override void CollisionWithBullet()
	{
		base.CollisionWithBullet();
		
		mSprite.SetAnimationSet(AnimationSets.SlowZombieMachineGunDeath);
		mState = State.Still;
		
		mCollisionChecks = false;
		AchievementManager.instance.SlowZombiesKilled++;
		AudioManager.instance.Play(AudioClips.ZombieDeath1+Random.Range(0,3));
	}
	
	public override void Detonate()
	{	if(mState != State.Still)
		{
			// Detonate does nothing once the zombie is Still, so a zombie already killed by
			// contact or a bullet is not scored or counted again.
			base.Detonate();
			
			mCollisionChecks = false;
			mSprite.SetAnimationSet(AnimationSets.SlowZombieDetonate);
			mState = State.Still;
			AchievementManager.instance.SlowZombiesKilled++;
			AchievementManager.instance.ZombieKilledByDetonator++;
		}
	}
	
}
}
