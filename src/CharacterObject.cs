/*
 * Base behaviour for every pooled character that scrolls leftwards toward the player. Reset
 * respawns it, and Update then moves it, maps its world position to screen space through
 * SetPosition, and during GameState.Game tests it against the player and the player's bullets.
 * Outcomes go to virtual hooks that subclasses override. Deactivate returns the character to the
 * pool by hiding and parking it rather than disabling the GameObject.
 */
using UnityEngine;

namespace SuperZombie
{
	public class CharacterObject : MonoBehaviour 
	{
		public enum State
		{
			Moving,
			Still
		}

		public float	XSpeed;
		public float	YSpeed;
		
		public CharType CharacterType;
		public int BulletsToKill;
		
		public int BonusForKill;
		public int BonusForCollect;	
		
		public bool BulletCollision = true;
		public bool AffectByPheromone = false;

		public float PivotOffsetX;
		public float PivotOffsetY;

		public float HitWidth = 0;
		public int CollisionXOffset = 0;

		protected Vector3 mPosition;
		
		Vector3 OffScreen = new Vector3( 2000, 0, 0 );
		
		protected State mState = State.Moving;

		protected SuperZombieManager mZombieManager;
		
		protected SpriteAnim	mSprite;

		protected Player	mPlayer;
		
		Vector3	mHitPosition;
		protected UISprite	mSpr;
		float	mHitWidth;
		protected bool	mCollisionChecks;
		
		protected float mHeightCheck;
		protected int mBulletHitCount;
	
		UIAtlas mDefaultAtlas;
		string mDefaultSpriteName;
			
		bool mActive;

		[System.NonSerialized]
		public UISprite mCollision;

		protected bool mBulletCollision;
		
		protected float mPivotOffsetX;
		protected float mPivotOffsetY;

		public Vector3 Position
		{
			get { return mPosition; }
			set { mPosition = value; }
		}		

		public Vector3 HitPosition 
		{ 
			get { return mHitPosition; } 
		}
		
		public bool CollisionChecks   
		{ 
			set { mCollisionChecks = value; }       
		}
		
		public bool Active
		{
			get { return mActive; }
		}

		float mXSpeed;

		public float SpeedX 
		{ 
			set { mXSpeed = value; }
		}
		
		public void SetPlayer( Player player )
		{
			mPlayer = player;
		}

		/// <summary>
		/// Caches the sprite's starting atlas and name so Reset can undo any swaps, sets the
		/// vertical tolerance used by CollisionCheck, then deactivates so the character starts in
		/// the pool.
		/// </summary>
		public virtual void Start() 
		{
			mSpr = GetComponent<UISprite>();
			mZombieManager = SuperZombieManager.instance;
			mSprite = GetComponent<SpriteAnim>();
			mDefaultAtlas = mSpr.atlas;
			mDefaultSpriteName = mSpr.spriteName;
			mHeightCheck = 24;
			
			Deactivate();
		}
		
		public virtual void Reset()
		{
			mXSpeed = XSpeed;
			mPivotOffsetX = PivotOffsetX;
			mPivotOffsetY = PivotOffsetY;
				
			mState = State.Moving;
			// Spawn y is drawn from -287 to 226; x is shifted by the pitch manager's Offset.
			mPosition = new Vector3( SuperZombieManager.instance.PitchMan.Offset + SuperZombieManager.ScreenEdge, Random.Range( -287f, 226f ), 0 );
			mCollisionChecks = true;
			
			SetPosition();
			
			mSpr.atlas = mDefaultAtlas;
			mSpr.spriteName = mDefaultSpriteName;
		
			mBulletHitCount = BulletsToKill;
			mSpr.alpha = 1;
			
			// Overrides the position SetPosition just computed, keeping the sprite parked until
			// the next Update places it.
			transform.localPosition = OffScreen;
			
			gameObject.SetActive(true);
			
			mBulletCollision = BulletCollision;
			
			mSpr.alpha = 1;
			
			mActive = true;
		}

		public virtual void Update() 
		{
			if( mActive )
			{
				Movement();
				SetPosition();
				
				if( mZombieManager.State == GameState.Game )
				{
					if( CollisionCheck() )
					{
						CollisionWithPlayer();
					}
					
					CollisionWithBullets();
				}
			}
		}
		
		public virtual void SetPosition()
		{
			Vector3 screenPos = mZombieManager.TransformToScreen( mPosition );

			float	scale;
			mSpr.depth = SuperZombieManager.instance.GetDepth( screenPos.y, out scale );
			
			transform.localScale = new Vector3( scale, scale, 1 );
					
	 		screenPos.x -= mPivotOffsetX * scale;
			screenPos.y -= mPivotOffsetY * scale;
			
			transform.localPosition = screenPos;

			mHitPosition = screenPos;
			mHitWidth = HitWidth * scale;
			
			mHitPosition.x += CollisionXOffset * scale;
			
			if( mCollision != null )
			{
				mCollision.transform.localPosition = mHitPosition;
				mCollision.transform.localScale = new Vector3( scale, scale, scale );	
				
				// The box width stays unscaled because the box itself is scaled through
				// localScale.
				mCollision.width = (int)HitWidth;
				
				mCollision.depth = mSpr.depth - 2;
			}
											
			// check if offscreen
			float BX = screenPos.x + ( mSpr.width * scale );
			// Tests the right edge: with width 100 at scale 0.5, the character is recycled once
			// screenPos.x falls to -1010.
			if( BX <= -960 )
			{
				Deactivate();
			}
		}
		
		public void Movement()
		{
			switch( mState )
			{
			case State.Moving :
				
				mPosition.x -= Time.deltaTime * mXSpeed;
					
				// With the Pheromone power-up, a character still to the right of the player and
				// within 80 units vertically is pushed away from the player's row at 50 units per
				// second, clamped to -294..236.
				if( AffectByPheromone && mPlayer.HasPowerUp( PowerUpType.Pheromone ) )
				{
					if( mPosition.x > mPlayer.Position.x )
					{
						float Distance = mPlayer.Position.y - mPosition.y;
						
						if( Mathf.Abs( Distance ) < 80 )
						{
							if( Distance < 0 )
							{
								mPosition.y += Time.deltaTime * 50;
								
								if( mPosition.y > 236 )
								{
									mPosition.y = 236;
								}
							}
							else
							{
								mPosition.y -= Time.deltaTime * 50;
								
								if( mPosition.y < -294 )
								{
									mPosition.y = -294; 
								}
							}
						}
					}
				}
				
				break;
			}
		}
		
		bool CollisionCheck()
		{
			if( mCollisionChecks )
			{
				// Overlap needs a vertical gap under mHeightCheck and a horizontal gap under half
				// the summed widths; widths 40 and 20 collide when the centres are less than 30
				// apart.
				float distance = Mathf.Abs( mHitPosition.y - mPlayer.HitPosition.y );
				
				if( distance < mHeightCheck )
				{ 
					float width = Mathf.Abs( mPlayer.HitPosition.x - mHitPosition.x );
				
					if( width < ( mPlayer.ColWidth + mHitWidth ) * 0.5f )
					{
						// The hit is reported here directly, and the method returns false on every
						// path, so the caller's own CollisionWithPlayer call is not reached.
						CollisionWithPlayer();
					}
				}
			}
			
			return false;
		}

		void CollisionWithBullets()
		{
			if( mCollisionChecks && mBulletCollision && ( mPlayer.CheckCharacterAgainstBullets( this ) ) )
			{
				if( CharacterType == CharType.LawnmowerZombie )
				{ 
					// This picks MetalHit1 or the clip after it, because Random.Range with ints
					// excludes the upper bound.
					AudioManager.instance.Play( AudioClips.MetalHit1 + Random.Range( 0, 2 ), false );
								
					SparksFactory.instance.SetObject( HitPosition.x, HitPosition.y + 42, mSpr.depth + 1 );
				}
			
				// Every registered hit lowers the count. At zero the death hook and score run, and
				// they run again on later hits unless the subclass turns checks off.
				mBulletHitCount--;
				if( mBulletHitCount <= 0 )
				{
					CollisionWithBullet();
					
					AddScore();
				}
			}
		}
		
		public virtual void CollisionWithBullet() {}

		public virtual void CollisionWithPlayer() {}
		
		public virtual void Detonate() {}
		
		public virtual void AddScore() {}

		/// <summary>
		/// Leaves the GameObject enabled; clearing Active is what lets CharManager hand it out
		/// again.
		/// </summary>
		public virtual void Deactivate() 
		{
			mSpr.alpha = 0;
			mActive = false;
			transform.localPosition = OffScreen;
		}
		
		public void	AddScoreWithFloater( int score, bool useMultiplier )
		{
			Vector3	scorePos = mHitPosition;
			scorePos.y += 20;
			
			SuperZombieManager.instance.AddScore( score, useMultiplier, scorePos );
		}
	}
}
