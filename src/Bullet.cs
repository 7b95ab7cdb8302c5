/*
 * Moves a pooled projectile rightwards in world space and maps it onto the screen each frame.
 * FireBullet activates it at a world point, and Update advances x by 800 units per second.
 * SetPosition converts the point to screen space, takes depth and scale from the manager,
 * publishes HitPosition for collision tests, and switches the object off once it passes the right
 * edge.
 */
using UnityEngine;

namespace SuperZombie
{
	public class Bullet : MonoBehaviour 
	{
		bool mActive;
		
		Vector3 mPosition;
		
		UISprite mSpr;
		
		Vector3	mHitPosition;
		float	mHitWidth;
		
		public bool Active 
		{ 
			get { return mActive; } 
		}
		
		Vector3 Position
		{
			get { return mPosition; }
			set { mPosition = value; }
		}		
		
		public Vector3 HitPosition 
		{ 
			get { return mHitPosition; } 
		}
		
		void Awake()
		{
			mSpr = GetComponent<UISprite>();
			
			Reset();
		}

		public void Reset()
		{
			mActive = false;
			
			gameObject.SetActive(false);
		}
		
		void Update() 
		{
			if( mActive )
			{
				mPosition.x += Time.deltaTime * 800;
				
				SetPosition();
			}
		}

		void SetPosition()
		{
			float	scale = 0;
		   	Vector3 displayPos = SuperZombieManager.instance.TransformToScreen( mPosition );
						
			mSpr.depth = SuperZombieManager.instance.GetDepth( displayPos.y, out scale );
			transform.localScale = new Vector3( scale, scale, 1 );
			
			mHitPosition = displayPos;
			mHitWidth = 10 * scale;
			
			displayPos.y -= 4 * scale;
			transform.localPosition = displayPos;
				
			// Uses the sprite's left edge: with width 40 at scale 1, the bullet turns off once
			// displayPos.x reaches 1000.
			float BX = displayPos.x - ( mSpr.width * scale );
			if( BX >= 960 )
			{
				mActive = false;
				gameObject.SetActive(false);	
			}
		}
	
		public void FireBullet( Vector3 pos )
		{
			mActive = true;
			
			gameObject.SetActive( true );
			mPosition = pos;
			SetPosition();
		}
	}
}
