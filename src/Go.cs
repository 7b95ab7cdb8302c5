/*
 * Shows the start banner with an air horn, fading and growing it over 1.5 seconds.
 */
using UnityEngine;

namespace SuperZombie
{
	public class Go : MonoBehaviour 
	{
		bool mActive;
		
		UIWidget	mWidget;
		
		void Start() 
		{
			mWidget = GetComponent<UIWidget>();
			
			Reset();
		}
		
		public void Reset()
		{
			mActive = false;
			
			mWidget.alpha = 0;
		}
		
		float mTimer;
		float mScale;
		
		public void Activate()
		{
			mActive = true;
			mTimer = 3;
			mScale = 1.5f;
			
			AudioManager.instance.Play( AudioClips.StartAirHorn, false, 1.0f );
		}
		
		void Update()
		{
			if( mActive )
			{
				mTimer -= Time.deltaTime * 2;
				
				if( mTimer <= 0 )
				{
					mActive = false;
					
					mWidget.alpha = 0;
					
					return;
				}
				
				// The timer runs from 3 to 0 at 2 per second: above 2 the banner fades in, from 2
				// down to 1 alpha is left unchanged, and below 1 it fades out.
				if( mTimer < 1 )
				{
					mWidget.alpha = mTimer;
				}
				else if( mTimer > 2 )
				{
					mWidget.alpha = 1 - (mTimer - 2);
				}
				
				mScale += Time.deltaTime;
				transform.localScale = new Vector3( mScale, mScale * 0.75f );
			}
		}
	}
}
