/*
 * Controls the runner. Reset places it behind the start, and Update walks it in until the pitch
 * scrolls and kickoff fires. Each frame Update then reads the up and down keys, projects the pitch
 * position to the screen and ticks the power-up and hand-grab timers. Power-ups arrive through
 * PowerUpCollected and end by timeout, by KillPowerUp, or, for the meat shield, when its hits run
 * out. Bullets come from a fixed pool that FireBullet draws from and CheckCharacterAgainstBullets
 * consumes.
 */
using UnityEngine;
 
namespace SuperZombie
{
	public class Player : MonoBehaviour 
	{
		[SerializeField] private float ChainSawTime;
		[SerializeField] private float ChargeTime;
		[SerializeField] private float MachineGunTime;
		[SerializeField] private float PheromoneTime;
		
		[SerializeField] private Bullet[] Bullets;
		
		public bool Immune;
		public bool IgnoreHandGrab;
		
		public PowerUpHUD HUDPowerUp;
		
		[SerializeField] private UISprite PheromoneSpr;
		
		[SerializeField] private int CollisionXOffset;
		public UISprite CollisionBox;
		
		private SpriteAnim mSprite;
		private Vector3 mPosition;
		private bool mActive;
		
		private UITexture mTexture;
		
		private Vector3 mHitPosition;
		
		private UISprite mSpr;
		
		/// <summary>
		/// Hits the meat shield can still absorb. It is set to 5 on pickup and counted down by
		/// HitMeatShield.
		/// </summary>
		private int mShieldCount;
		
		/// <summary>
		/// mCollisionWidth is the unscaled width. mHitWidth is that width times the current depth
		/// scale, recomputed in SetUpPosition.
		/// </summary>
		private float mHitWidth;
		private float mCollisionWidth;

		private float mPowerUpTime;
		private PowerUpType mActivePowerUp;
		
		private float mGunFireDelay;
		
		/// <summary>
		/// Positive while a zombie hand holds the player. Movement is blocked and Stuck reads true
		/// until it runs out.
		/// </summary>
		private float mGrabbedTimer;
		private ZombieHand mGrabbedHand;
		
		/// <summary>
		/// Extra x offset added to the pitch offset. It starts negative, so the player walks in
		/// from behind the start before kickoff.
		/// </summary>
		private float mPitchOffset;
		
		private bool mIsDead;
		private bool mKickedOff;
		
		private int mYardsAtRefPickUp;
		
		private int mPowerUpAudioSourceLoop;

		private float mPivotOffsetX;
		private float mPivotOffsetY;

		private int mLastTouchID;

		public Vector3 Position
		{	
			get { return mPosition; }
			set { mPosition = value; }
		}

		public bool Active
		{	
			get { return mActive; }
			set { mActive = value; }
		}
		
		public Vector3 HitPosition
		{
			get { return mHitPosition; }
		}
		
		public int ShieldCount
		{
			get { return mShieldCount; }
		}
		
		public float ColWidth
		{
			get { return mHitWidth; }
		}
		
		public float PowerUpTime
		{
			get { return mPowerUpTime; }
		}
		
		public bool HasAnyPowerUp()
		{
			return mActivePowerUp != PowerUpType.None;
		}
		
		public bool ChainSawActive()
		{
			return mActivePowerUp == PowerUpType.ChainSaw;
		}
		
		public bool SprintActive()
		{
			return mActivePowerUp == PowerUpType.Charge;
		}
		
		public bool MeatShieldActive()
		{
			return mActivePowerUp == PowerUpType.MeatShield;
		}

		public bool HasPowerUp(PowerUpType pU)
		{
			return mActivePowerUp == pU;
		}
		
		public bool Stuck
		{
			get { return mGrabbedTimer > 0.0f; }
		}
		
		public bool IsDead
		{
			get { return mIsDead; }
			set { mIsDead = value; }
		}
		
		public bool KickedOff
		{	
			get { return mKickedOff; }
		}
		
		public int YardsAtRefPickUp
		{	
			get { return mYardsAtRefPickUp; }
		}
		
		public float PivotOffsetX
		{	
			set { mPivotOffsetX = value; }
		}
		
		public float PivotOffsetY
		{	
			set { mPivotOffsetY = value; }
		}
		
		void Awake()
		{
			mSprite = GetComponent<SpriteAnim>();	
			mSpr = GetComponent<UISprite>();
			
			mLastTouchID = -1;
		}
		
		// Use this for initialization
		void Start () 
		{	
			Hide();
		}
		
		// Update is called once per frame
		void Update () 
		{
			if(mActive)
			{
				// From Reset's -600 this rises 200 per second. It passes -300 after 1.5 seconds to
				// trigger kickoff and reaches -200 after 2 seconds, when the pitch starts
				// scrolling and the walk-in stops.
				if(mPitchOffset < -200.0f)
				{
					mPitchOffset += Time.deltaTime * 200.0f;
					
					if(mPitchOffset >= -200.0f)
					{
						SuperZombieManager.instance.PitchMan.Active = true;
					}
				}
				
				if(mPitchOffset >= -300.0f && !mKickedOff)
				{
					SuperZombieManager.instance.KickOff();
					
					if(SuperZombieManager.instance.TypeOfGame == GameType.TotalCarnage)
					{
						PowerUpCollected(PowerUpType.MachineGun);
					}
					
					mKickedOff = true;
					
					SuperZombieManager.instance.GoSprite.Activate();

					// Random.Range with integers excludes the upper bound, so this picks one of
					// four consecutive start clips.
					SuperZombieManager.instance.TheAnnouncer.Play(AnnouncerClips.stadiumStart01 + Random.Range(0, 4), false);
				}
				
				mPosition.x = SuperZombieManager.instance.PitchMan.Offset + mPitchOffset;
				
				// Yards count 20 units each from x = -300 and never go below zero. For example, x
				// = 200 gives (200 + 300) / 20 = 25.
				SuperZombieManager.instance.Yards = (int)Mathf.Max(((mPosition.x + 300.0f) / 20.0f), 0);
				
				// Vertical input works only after kickoff, while alive and not held. It moves y at
				// 200 units per second, clamped to the range -284 to 226.
				if(!mIsDead && mGrabbedTimer <= 0.0f && mKickedOff)
				{
					if(Input.GetKey(KeyCode.W) || Input.GetKey("up"))
					{
						if(mGrabbedTimer <= 0.0f)
						{
							mPosition.y += Time.deltaTime * 200.0f;
							
							if(mPosition.y > 226.0f)
							{
								mPosition.y = 226.0f;
							}
						}
					}
					
					if(Input.GetKey(KeyCode.S) || Input.GetKey("down"))
					{
						if(mGrabbedTimer <= 0.0f)
						{
							mPosition.y -= Time.deltaTime * 200.0f;
							
							if(mPosition.y < -284.0f)
							{
								mPosition.y = -284.0f;
							}
						}
					}
				}

				SetUpPosition();
				
				UpdatePowerUp();
				
				if(mGrabbedTimer > 0.0f)
				{
					mGrabbedTimer -= Time.deltaTime;
					
					// On release, TotalCarnage re-arms the machine gun that GrabbedByHand ended
					// through KillPowerUp. The pitch also returns to default speed after the
					// grab's ForceStop.
					if(mGrabbedTimer <= 0.0f)
					{
						mGrabbedHand.HandReleased();
						
						if(SuperZombieManager.instance.TypeOfGame == GameType.TotalCarnage)
						{
							PowerUpCollected(PowerUpType.MachineGun);
							mSprite.SetAnimationSet(AnimationSets.PlayerMachineGunLoop);
						}
						else
						{
							mSprite.SetAnimationSet(AnimationSets.PlayerRunLoop);
						}
						
						PitchManager.instance.TargetSpeed = PitchManager.instance.DefaultSpeed;
						
						AchievementManager.instance.EscapedHand++;
					}
				}
			}
		}
		
		public void SetUpPosition()
		{
			float scale = 0.0f;
			// GetDepth derives both the draw depth and the scale from the screen y.
			Vector3 pos = SuperZombieManager.instance.TransformToScreen(mPosition);

			mSpr.depth = SuperZombieManager.instance.GetDepth(pos.y, out scale);
			
			transform.localScale = new Vector3(scale, scale, 1.0f);
			
			// The hit position is taken before the pivot shift, so collisions use the projected
			// point rather than the sprite origin. With scale 0.5 and the default pivot of 100,
			// the sprite moves 50 units left of it.
			mHitPosition = pos;
			mHitWidth = mCollisionWidth * scale;
			
			pos.x -= mPivotOffsetX * scale;
			pos.y -= mPivotOffsetY * scale;
			
			transform.localPosition = pos;
			
			mHitPosition.x += CollisionXOffset * scale;
			CollisionBox.transform.localPosition = mHitPosition;
			CollisionBox.transform.localScale = new Vector3(scale, scale, scale);
			CollisionBox.width = (int)mCollisionWidth;
			// Two below the sprite's depth, so the collision box draws behind the player.
			CollisionBox.depth = mSpr.depth - 2;
		}
		
		public void Hide()
		{
			mSpr.alpha = 0.0f;
		}
		
		public void Show()
		{
			mSpr.alpha = 1.0f;
		}
		
		public void SetAnimation(AnimationSets aSet)
		{
			mSprite.SetAnimationSet(aSet);
		}
		
		public void Reset()
		{
			mPivotOffsetX = 100.0f;
			mPivotOffsetY = 40.5f;
			
			Show();
			
			mPosition = new Vector3(0.0f, -48.0f, 0.0f);
			mPitchOffset = -600.0f;
			// Base collision width; the meat shield widens it to 100 while held.
			mCollisionWidth = 30.0f;
			
			mActivePowerUp = PowerUpType.None;
			
			mActive = false;
			
			mSprite.SetAnimationSet(AnimationSets.PlayerRunLoop);
			
			foreach(Bullet bullet in Bullets)
			{
				bullet.Reset();	
			}
			
			mGrabbedTimer = 0.0f;
			
			mIsDead = false;
			mKickedOff = false;
			
			HUDPowerUp.Reset();
			
			PheromoneSpr.gameObject.SetActive(false);
			
			SuperZombieManager.instance.RefDropped = false;
			
			mLastTouchID = -1;
		}
		
		public void PowerUpCollected(PowerUpType pUp)
		{
			// A Detonator acts instantly, even with another power-up running. Any other pickup is
			// ignored while one is active, so the first one collected is kept.
			if(pUp == PowerUpType.Detonator)
			{
				SuperZombieManager.instance.CharMan.Detonate();
				
				AchievementManager.instance.Detonations++;
			}
			else if(mActivePowerUp == PowerUpType.None)
			{
				AudioManager.instance.Play(AudioClips.PowerUpCollected, false, 1.0f);
				
				mActivePowerUp = pUp;
				
				switch(pUp)
				{
					case PowerUpType.ChainSaw:
						mPowerUpTime = ChainSawTime;
						
						mSprite.SetAnimationSet(AnimationSets.PlayerChainSawLoop);
						
						// Audio
						AudioManager.instance.Play(AudioClips.ChainSawStart, false, 1.0f);
						mPowerUpAudioSourceLoop = AudioManager.instance.Play(AudioClips.ChainSawIdleLoop, true, 1.0f);
						
						break;
						
					case PowerUpType.Charge:
						
						AchievementManager.instance.ZombieKilledByCharging = 0;
						
						mPowerUpTime = ChargeTime;
						
						mSprite.SetAnimationSet(AnimationSets.PlayerChargeLoop);
						
						// Raises the pitch's target speed to 400. Speed eases toward it, and
						// expiry sets it back to DefaultSpeed.
						SuperZombieManager.instance.PitchMan.TargetSpeed = 400.0f;
						break;
						
					case PowerUpType.MachineGun:
						
						mPowerUpAudioSourceLoop = AudioManager.instance.Play(AudioClips.MachineGunLoop, true, 0.1f);
						mGunFireDelay = 0.0f;

						mPowerUpTime = MachineGunTime;
						mSprite.SetAnimationSet(AnimationSets.PlayerMachineGunLoop);
						break;
						
					case PowerUpType.Pheromone:
						
						PheromoneSpr.gameObject.SetActive(true);
						mPowerUpTime = PheromoneTime;
						
						// Audio
						AudioManager.instance.Play(AudioClips.PheromoneStart, false, 1.0f);
						mPowerUpAudioSourceLoop = AudioManager.instance.Play(AudioClips.PheromoneLoop, true, 1.0f);
						break;
						
					case PowerUpType.MeatShield:
					
						AchievementManager.instance.SlowZombieKilledWithRefereeCount = 0;

						mYardsAtRefPickUp = SuperZombieManager.instance.Yards;
						mCollisionWidth = 100.0f;
						mSprite.SetAnimationSet(AnimationSets.PlayerRefereeLoop);
						// UpdatePowerUp never counts this time down, so the shield lasts until its
						// five hits are used or a hand grab removes it.
						mPowerUpTime = 10.0f;
						mShieldCount = 5;
						break;
				}
				
				// TotalCarnage shows no HUD timer, matching UpdatePowerUp, which never expires
				// power-ups in that mode.
				if(SuperZombieManager.instance.TypeOfGame != GameType.TotalCarnage)
				{
					HUDPowerUp.SetPowerUp(pUp, mPowerUpTime);
				}
			}
		}
		
		public void HitMeatShield(CharType charType)
		{
			AchievementManager.instance.ZombieKilledWithMeatShield(charType);

			// The referee takes four hits with sounds. The fifth ends the shield, sets the
			// collision width to 70 and spawns a referee at the player's position.
			if(--mShieldCount == 0)
			{
				mSprite.SetAnimationSet(AnimationSets.PlayerRunLoop);
				mActivePowerUp = PowerUpType.None;
				
				HUDPowerUp.Update();
				HUDPowerUp.ClearPowerUp();
				
				mCollisionWidth = 70.0f;

				AudioManager.instance.Play(AudioClips.RefDeath, false, 1.0f);
				
				// Create referee
				SuperZombieManager.instance.SpawnMan.CreateRefereeAt(mPosition);
			}
			else
			{
				// This plays the clips in order from RefHit1 as hits land. With 4 hits left it
				// plays the first clip, and with 1 left the fourth.
				AudioManager.instance.Play(AudioClips.RefHit1 + (4 - mShieldCount), false, 1.0f);
			}
		}
		
		public void KillPowerUp()
		{
			mActivePowerUp = PowerUpType.None;
			HUDPowerUp.ClearPowerUp();
			
			PheromoneSpr.gameObject.SetActive(false);
			
			AudioManager.instance.FadeAndEnd(mPowerUpAudioSourceLoop, 0.5f);
		}
		
		private void UpdatePowerUp()
		{
			if(mActivePowerUp != PowerUpType.None)
			{
				// Timed power-ups expire only outside TotalCarnage. The meat shield is excluded
				// because it ends by hits. Expiry happens on the frame the time drops below zero.
				if(SuperZombieManager.instance.TypeOfGame != GameType.TotalCarnage && mActivePowerUp != PowerUpType.MeatShield)
				{
					mPowerUpTime -= Time.deltaTime;
					
					if(mPowerUpTime < 0.0f)
					{
						switch(mActivePowerUp)
						{
							case PowerUpType.Detonator:
								break;
								
							case PowerUpType.ChainSaw:
								mSprite.SetAnimationSet(AnimationSets.PlayerRunLoop);
								
								AudioManager.instance.FadeAndEnd(mPowerUpAudioSourceLoop, 0.5f);
								PostPowerUpAnnouncer();
								break;
								
							case PowerUpType.Charge:
								mSprite.SetAnimationSet(AnimationSets.PlayerRunLoop);
								PitchManager.instance.TargetSpeed = PitchManager.instance.DefaultSpeed;
								PostPowerUpAnnouncer();
								break;
								
							case PowerUpType.MachineGun:
								mSprite.SetAnimationSet(AnimationSets.PlayerRunLoop);
								AudioManager.instance.FadeAndEnd(mPowerUpAudioSourceLoop, 0.5f);
								PostPowerUpAnnouncer();
								break;
								
							case PowerUpType.Pheromone:
								PheromoneSpr.gameObject.SetActive(false);
								AudioManager.instance.FadeAndEnd(mPowerUpAudioSourceLoop, 0.5f);
								PostPowerUpAnnouncer();
								break;
						}
						
						mActivePowerUp = PowerUpType.None;
						HUDPowerUp.ClearPowerUp();
					}
					
				}
				
				if(mActivePowerUp == PowerUpType.MachineGun)
				{
					mGunFireDelay -= Time.deltaTime;
					
					if(mGunFireDelay < 0.0f)
					{
						// Fires every 0.04 seconds, up to 25 shots per second, while the pool has
						// a free bullet.
						mGunFireDelay = 0.04f;
						FireBullet();
					}
				}
			}
		}
		
		private void PostPowerUpAnnouncer()
		{
			SuperZombieManager.instance.TheAnnouncer.Play(AnnouncerClips.announcerStadiumPostPowerUp01 + Random.Range(0, 3), false);
		}
		
		private void FireBullet()
		{
			// Takes the first inactive bullet and spawns it 40 units ahead of the player. If every
			// bullet is active, the shot is skipped.
			foreach(Bullet bullet in Bullets)
			{
				if(!bullet.Active)
				{
					Vector3 position = mPosition;
					position.x += 40.0f;
					bullet.FireBullet(position);
					return;
				}
			}
			
			return;
		}
		
		public bool CheckCharacterAgainstBullets(CharacterObject cObj)
		{
			foreach(Bullet bullet in Bullets)
			{
				if(bullet.Active)
				{
					float diffY = Mathf.Abs(cObj.HitPosition.y - bullet.HitPosition.y);

					// Overlap test on projected positions: within 36 units vertically, and
					// horizontally within half of 16 plus the target's hit width. For a 30-wide
					// target that means less than 23. A hit returns the bullet to the pool, so one
					// bullet hits at most one character.
					if(diffY < 36.0f)
					{
						float diffX = Mathf.Abs(cObj.HitPosition.x - bullet.HitPosition.x);
						
						if(diffX < (16.0f + cObj.HitWidth) * 0.5f)
						{
							bullet.Reset();
							return true;
						}
					}
				}
			}
			
			return false;
		}
		
		public void GrabbedByHand(ZombieHand zombHand)
		{
			if(mActivePowerUp == PowerUpType.MeatShield)
			{
				AchievementManager.instance.GrabbedByHandAchievementChecks(mShieldCount);

				// Grabbed by hand while holding meat shield
				if(SuperZombieManager.instance.CharMan.HasFree(CharType.Referee))
				{
					// Make sure the referee is dropped
					SuperZombieManager.instance.RefDropped = true;
					
					CharacterObject cObj = SuperZombieManager.instance.CharMan.GetFree(CharType.Referee);
					
					cObj.Reset();
					
					Vector3 pos = mPosition;
					pos.y--;
					
					cObj.Position = pos;
					
					cObj.CollisionChecks = false;
					
					AudioManager.instance.Play(AudioClips.RefDropped, false, 1.0f);

					SuperZombieManager.instance.RefDropped = false;
				}
			}
			
			// Any power-up ends here, the pitch halts and the player is held for five seconds.
			// Update releases the hand when the timer runs out.
			KillPowerUp();
			
			mSprite.SetAnimationSet(AnimationSets.PlayerHandLoop);
			
			PitchManager.instance.ForceStop();
			
			mGrabbedHand = zombHand;
			mGrabbedTimer = 5.0f;
		}
	}
}
