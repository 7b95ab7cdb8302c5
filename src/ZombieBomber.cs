/*
 * Drives the mascot bomber, which explodes when touched or shot. Contact with an unprotected
 * player ends the game, with a scorch mark, a camera shake and an explosion sound at the player's
 * spot. A bullet hit reuses Detonate, so a shot bomber also scores, plays its detonation and
 * counts as a detonator kill.
 */
using UnityEngine;

namespace SuperZombie
{	
public class ZombieBomber : Zombie
{

	public ZombieBomber():base()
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
		mSprite.SetAnimationSet(AnimationSets.MascotBomberWalk);
	}
	public override void Update()
	{
		
		base.Update();
	}// Update is called once per frame

	public override void CollisionWithPlayer()//characters can override - so players/zombie_walks can collide
	{
		
		if(!mPlayer.Immune && !mPlayer.HasPowerUp(PowerUpType.MachineGun))
		{
			AchievementManager.instance.KilledByZombieAchievementChecks(CharType.MascotBomber);
		
			// Copying the player's position first puts the death animation and the scorch mark
			// where the player stood.
			mPosition = mPlayer.Position;
			base.CollisionWithPlayer();
			mSprite.SetAnimationSet(AnimationSets.MascotBomberPlayerDeath);
			mState = State.Still;
			mPlayer.Hide();
			SuperZombieManager.instance.SetState(GameState.GameOver);
			PitchManager.instance.AddScorchMark(mPosition.x,mPosition.y);
			CameraShake.instance.Shake(10f,0.25f);
			AudioManager.instance.Play(AudioClips.SmallExplosion);
		}
		
		
	}
	
	public override void CollisionWithBullet()
	{
		base.CollisionWithBullet();
		// Detonate runs before the state becomes Still, so its guard passes and it scores, sets
		// the detonation animation and turns collision off.
		Detonate();
		AudioManager.instance.Play(AudioClips.SmallExplosion);
		// In TotalCarnage, a shot bomber leaves a detonator at its position.
		if(SuperZombieManager.instance.TypeOfGame == GameType.TotalCarnage)
		{
			SuperZombieManager.instance.SpawnMan.CreateDetonatorAt(mPosition);
		}
	}
	
	public override void Detonate()
	{	if(mState != State.Still)
		{
			base.Detonate();
			
			mCollisionChecks = false;
			mSprite.SetAnimationSet(AnimationSets.MascotBomberDetonate);
			mState = State.Still;
			AchievementManager.instance.MascotBombersKilled++;
			AchievementManager.instance.ZombieKilledByDetonator++;
		}
	}
	
}
}
