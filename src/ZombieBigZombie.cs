/*
 * Drives the big zombie. Reset starts its walk animation. The collision and detonation overrides
 * each play a death animation, freeze the zombie as Still and update the achievement counters, and
 * only player immunity saves the player on contact.
 */
using UnityEngine;

namespace SuperZombie
{	
public class ZombieBigZombie : Zombie
{

	public ZombieBigZombie():base()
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
		mSprite.SetAnimationSet(AnimationSets.BigZombieWalk);

	}

	// Update is called once per frame
	public override void Update()
	{
		base.Update();
	}// Update is called once per frame

	public override void CollisionWithPlayer()//characters can override - so players/big_zombie_walks can collide
	{
		// Only immunity protects the player here; a chainsaw, sprint or any other power-up does
		// not, so any other contact ends the game.
		if(!mPlayer.Immune)
		{
			AchievementManager.instance.KilledByZombieAchievementChecks(CharType.BigZombie);
			
			base.CollisionWithPlayer();
			mSprite.SetAnimationSet(AnimationSets.BigZombiePlayerDeathStart);

			mState = State.Still;
			mPlayer.Hide();
			mCollisionChecks = false;
			SuperZombieManager.instance.SetState(GameState.GameOver);
		}
		
		
	}
	
	public override void CollisionWithBullet()
	{
		base.CollisionWithBullet();
		mSprite.SetAnimationSet(AnimationSets.BigZombieMachineGunDeath);
		
		mState = State.Still;
	
		mCollisionChecks = false;
		AchievementManager.instance.BigZombiesKilled++;
		// Offsets 0 to 3 pick BigZombieDeath1 to BigZombieDeath4.
		AudioManager.instance.Play(AudioClips.BigZombieDeath1+Random.Range(0,4));
	}
	
	public override void Detonate()
	{	if(mState != State.Still)
		{
			// The Still check means a zombie already killed by a bullet or by contact gets no
			// detonation score and is not counted a second time.
			base.Detonate();
			
			mCollisionChecks = false;
			mSprite.SetAnimationSet(AnimationSets.BigZombieDetonate);
			mState = State.Still;
			AchievementManager.instance.BigZombiesKilled++;
			AchievementManager.instance.ZombieKilledByDetonator++;
		}
	}
	
}
}
