/*
 * Jitters the object's local position around the spot captured in Awake. Shake holds full strength
 * for the given time, then Update lowers strength by 20 per second until it reaches zero. On that
 * final frame the random range collapses to zero, which restores the rest position unless the game
 * is paused. Horizontal jitter is ±strength and vertical jitter a quarter of that.
 */
using UnityEngine;

namespace SuperZombie
{
	public class CameraShake : MonoBehaviour 
	{
		public static CameraShake instance;
		
		Vector3 mPosition;
		
		float mTimer;
		float mStrength;

		bool mActive;

		void Awake()
		{
			instance = this;
			mPosition = transform.localPosition;
			mActive = false;
		}
		
		public void Shake( float strength, float time )
		{
			mTimer = time;
			mStrength = strength;
			mActive = true;
		}

		void Update()
		{
			if( mActive )
			{
				if( mTimer > 0 )
				{
					mTimer -= Time.deltaTime;
				}
				else
				{
					mStrength -= Time.deltaTime * 20; 

					if( mStrength <= 0 )
					{
						mActive = false;
						mStrength = 0;
					}
				}
				
				if( !SuperZombieManager.instance.Paused )
				{
					Vector3 pos = mPosition;
					
					pos.x += Random.Range( -mStrength, mStrength );
					pos.y += Random.Range( -mStrength * 0.25f, mStrength * 0.25f );
					
					transform.localPosition = pos;
				}
			}
		}
	}
}
