/*
 * Launches the pooled fireworks in rotation while Active is set, one every half second.
 */
using UnityEngine;

namespace SuperZombie
{
	public class FireworkManager : MonoBehaviour 
	{
		const float FireworkDelay = 0.5f;
		
		public static FireworkManager instance;
		
		public Firework[] Fireworks;
		int mFireWorkCnt;
		
		bool mActive;
		
		public bool Active
		{
			set { mActive = value; }
		}

		float mDelay;
		
		void Awake() 
		{
			instance = this;
		}
		
		void Start () 
		{
			Reset();
		}
		
		public void Reset()
		{
			mFireWorkCnt = 0;
			mActive = false;
			
			mDelay = 0;
			
			for( int i = 0; i < Fireworks.Length; i++ )
			{
				Fireworks[i].Reset();
			}
		}
		
		void Update () 
		{
			if( mActive )
			{
				mDelay -= Time.deltaTime;
				
				// mDelay is 0 after Reset, so the first rocket fires on the first active frame;
				// the index then wraps to reuse the oldest rocket.
				if( mDelay < 0 )
				{
					mDelay = FireworkDelay;
				
					Fireworks[mFireWorkCnt++].SetUp();
					
					if( mFireWorkCnt >= Fireworks.Length )
					{
						mFireWorkCnt = 0;
					}
				}
			}
		}
	}
}
