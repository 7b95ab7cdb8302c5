/*
 * A zombie variant that loops the landmine animation. When it touches a non-immune player, it ends
 * the run with an explosion where the player stood.
 */
using UnityEngine;
 
namespace SuperZombie
{
	public class Landmine : Zombie 
	{
		// Use this for initialization
		override public void Start () 
		{
			base.Start();
		}
		
		override public void Reset()
		{
			base.Reset();
			
			mSprite.SetAnimationSet(AnimationSets.LandmineLoop);
		}
		
		// Update is called once per frame
		override public void Update () 
		{
			base.Update();
		}
		
		public override void CollisionWithPlayer()
		{
			if(!mPlayer.Immune)
			{
				AchievementManager.instance.KilledByZombieAchievementChecks(CharType.Landmine);

				mCollisionChecks = false;
				
				base.CollisionWithPlayer();
				
				// Snapping to the player's position places the death animation and the scorch mark
				// where the player was. The player sprite is hidden, so only this animation shows.
				mPosition = mPlayer.Position;
				
				mSprite.SetAnimationSet(AnimationSets.LandminePlayerDeath);
				
				mState = State.Still;
				
				mPlayer.Hide();
				
				PitchManager.instance.ForceStop();

				SuperZombieManager.instance.SetState(GameState.GameOver);

				PitchManager.instance.AddScorchMark(mPosition.x, mPosition.y);
				
				CameraShake.instance.Shake(10.0f, 0.25f);
				
				AudioManager.instance.Play(AudioClips.SmallExplosion, false, 1.0f);
			}
		}
	}
}
