/*
 * One spark of a firework burst that flies outward, falls under per-frame gravity and fades out.
 */
using UnityEngine;

namespace SuperZombie
{
	public class FireworkChild : MonoBehaviour 
	{
		const float LifeTime = 1.0f;
	
		UISprite mSprite;
		float mLife;
		
		void Awake() 
		{
			mSprite = GetComponent<UISprite>();
			
			Reset();
			
			transform.localScale = new Vector3( 1.5f, 1.5f, 1.5f );			
		}
		
		public void Reset()
		{
			mLife = 0;
			
			mSprite.alpha = 0;
		}
		
		float mXSpeed;
		float mYSpeed;
		
		float mGravity;
		
		public void SetUp( float xSpeed, float ySpeed, Color col )
		{
			mSprite.color = col;
			mSprite.alpha = 1;
			
			transform.localPosition = new Vector3( 0, -2000, 0 );
			
			// Life starts at twice LifeTime, so alpha (mLife / LifeTime) is 2 at launch, 1 after
			// one second and 0 after two.
			mLife = LifeTime * 2;
			
			mXSpeed = xSpeed;
			mYSpeed = ySpeed;
			
			mGravity = Random.Range( 2f, 3f );
		}
		
		void Update () 
		{
			if( mLife > 0 )
			{
				mLife = Mathf.Max( 0, mLife - Time.deltaTime );
				
				mSprite.alpha = mLife / LifeTime;
				
				Vector3 pos = transform.localPosition;
				
				pos.x += mXSpeed * Time.deltaTime;
				pos.y += mYSpeed * Time.deltaTime;
				
				transform.localPosition = pos;
				
				// Applied per frame, not scaled by deltaTime.
				mYSpeed -= mGravity;
			}
		}
	}
}
