/*
 * Single rocket that climbs from below the screen and bursts into its child sparks. SetUp launches
 * it from a random x at y -540 with random drift and climb speed toward a random burst height.
 * Update moves it until it passes that height, then Explode gives each child an evenly spaced
 * direction and one shared colour.
 */
using UnityEngine;

namespace SuperZombie
{
	public class Firework : MonoBehaviour 
	{
		[SerializeField]
		FireworkChild[] Children;
		
		Color[] Colors = 
		{
			Color.red,
			Color.cyan,
			Color.yellow,
			Color.green,
			Color.blue,
			Color.magenta,
		};
		
		float mYSpeed;
		float mXSpeed;
		
		UISprite mSprite;
		
		bool mActive;

		float mTargetHeight;		
		
		void Awake() 
		{
			mSprite = GetComponent<UISprite>();
			mActive = false;
		}
		
		public void Reset()
		{
			mActive = false;

			mSprite.alpha = 0;
			
			for( int i = 0; i < Children.Length; i++ )
			{
				Children[i].Reset();
			}
		}
		
		public void SetUp()
		{
			mActive = true;
			mSprite.alpha = 1;
			
			transform.localPosition = new Vector3( Random.Range( -500f, 500f ), -540, 0 );
			
			// Integer Range, so the burst height is a whole number from -240 to 499.
			mTargetHeight = Random.Range( -240, 500 );
			
			mXSpeed = Random.Range( -60f, 60f );
			mYSpeed = Random.Range( 320f, 400f );
		}
		
		void Explode()
		{
			transform.localPosition = new Vector3( transform.localPosition.x, transform.localPosition.y + 2000, 0 );
			
			Color col = Colors[Random.Range(0,Colors.Length)];
			
			// Children spread around a full circle: with 8 children the step is π/4, or 45
			// degrees.
			float DegreeDelta = ( Mathf.PI * 2 ) / Children.Length;
			
			float CurrentDegree = 0;
			
			for( int i = 0; i < Children.Length; i++ )
			{
				float Speed = Random.Range( 190f, 200f );
				
				Children[i].SetUp( Mathf.Cos( CurrentDegree ) * Speed, Mathf.Sin( CurrentDegree ) * Speed, col );
				
				CurrentDegree += DegreeDelta;
			}
			
			mActive = false;
		}
		
		void Update () 
		{
			if( mActive )
			{
				Vector3 pos = transform.localPosition;
				
				pos.x += mXSpeed * Time.deltaTime;
				pos.y += mYSpeed * Time.deltaTime;
				
				transform.localPosition = pos;
				
				if( pos.y > mTargetHeight )
				{
					Explode();
					
					mActive = false;
				}
			}
		}
	}
}
