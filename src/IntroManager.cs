/*
 * Runs the title-screen intro as a per-frame state machine that only advances while Active is set.
 * Reset rewinds every element and must run before activation. Update then shows the Ego card,
 * walks the referee across and plays the explosion as a texture flipbook. It finally fades in the
 * logo and buttons. Midway through the explosion it switches the SpawnManager on the same
 * GameObject to the intro level and starts it. The Ego slide-off runs outside the state switch, so
 * it can overlap the referee's entry.
 */
using UnityEngine;
 
namespace SuperZombie
{
	public class IntroManager : MonoBehaviour 
	{
		public enum State
		{
			Ego,
			RefOn,
			Explosion,
			Loop
		}
		
		[SerializeField] private Transform Referee;
		[SerializeField] private SpriteAnim LandMine;
		[SerializeField] private SpriteAnim Logo;
		[SerializeField] private UITexture ExplosionUITexture;
		[SerializeField] private Texture2D[] ExplosionTextures;
		[SerializeField] private UIWidget[] GameButtons;
		
		[SerializeField] private UIWidget EgoTV;
		[SerializeField] private UIWidget EgoWomen;
		
		[SerializeField] private GameObject AndroidObjects;
		[SerializeField] private GameObject iOSObjects;
		
		[SerializeField] private UIPanel BGPanel;

		private bool mActive;
		private State mState;
		private int mTextureCnt;
		private float mExplosionTimer;
		private UISprite mLogoSpr;
		private bool mLogoOn;
		private SpawnManager mSpawnManager;
		private float mEgoTimer;
		private bool mEgoPlayed;
		
		private bool mFadeOff;
		private float mEgoFadeTimer;
		
		/// <summary>
		/// Set only in Start, so the Ego slide-off can trigger at most once in the component's
		/// lifetime, however many times Reset runs.
		/// </summary>
		private bool mDoMove;
		
		public bool Active
		{	
			get { return mActive; }
			set { mActive = value; }
		}

		void Awake()
		{
			mEgoPlayed = false;
			mActive = false;
			mLogoSpr = Logo.GetComponent<UISprite>();
			mSpawnManager = GetComponent<SpawnManager>();
			
			AndroidObjects.SetActive(true);
			iOSObjects.SetActive(false);
		}
		
		// Use this for initialization
		void Start () 
		{
			SpriteAnim spriteAnim = Referee.GetComponent<SpriteAnim>();
			spriteAnim.SetAnimationSet(AnimationSets.RefereeLoop);
			
			LandMine.SetAnimationSet(AnimationSets.LandmineLoop);
			Logo.SetAnimationSet(AnimationSets.LogoLoop);
			
			mFadeOff = false;
			
			mDoMove = true;
		}
	
		public void Reset()
		{
			// Only the first Reset shows the Ego card for five seconds. Later resets set the timer
			// to zero, so the first active Update goes straight to the referee entry.
			if(!mEgoPlayed)
			{
				EgoTV.alpha = 1.0f;
				EgoWomen.alpha = 1.0f;
				
				EgoTV.transform.localPosition = Vector3.zero;
				EgoWomen.transform.localPosition = Vector3.zero;

				mEgoTimer = 5.0f;
				
				mEgoPlayed = true;
			}
			else
			{
				mEgoTimer = 0.0f;
			}
			
			mState = State.Ego;

			mTextureCnt = 0;
			mLogoOn = false;
			
			mLogoSpr.alpha = 0.0f;
			Referee.localPosition = new Vector3(600.0f, -408.0f, 0.0f);
			
			ExplosionUITexture.alpha = 0.0f;
			ExplosionUITexture.mainTexture = ExplosionTextures[0];
			
			for(int btnCnt = 0; btnCnt < GameButtons.Length; btnCnt++)
			{
				GameButtons[btnCnt].alpha = 0.0f;
			}
			
			LandMine.gameObject.SetActive(true);
		}
		
		// Update is called once per frame
		void Update () 
		{
			if(mActive)
			{
				if(BGPanel.alpha > 0.0f)
				{
					BGPanel.alpha = Mathf.Max(BGPanel.alpha - Time.deltaTime * 2.0f, 0.0f);
				}
				
				// Runs for two seconds at 1100 units per second, so each sprite travels about 2200
				// units: EgoTV upward and EgoWomen mirrored downward. The move still applies on
				// the frame the timer expires.
				if(mFadeOff)
				{
					mEgoFadeTimer -= Time.deltaTime;
					
					if(mEgoFadeTimer <= 0.0f)
					{
						mFadeOff = false;
						mEgoFadeTimer = 0.0f;
					}

					Vector3 offsetVec = EgoTV.transform.localPosition;
					offsetVec.y += Time.deltaTime * 1100.0f;
					EgoTV.transform.localPosition = offsetVec;
					
					offsetVec.y *= -1.0f;
					EgoWomen.transform.localPosition = offsetVec;
				}
				
				switch(mState)
				{
					case State.Ego:
						mEgoTimer -= Time.deltaTime;

						if(mEgoTimer < 0.0f)
						{
							mState = State.RefOn;
		
							AudioManager.instance.Play(AudioClips.RefEntry2, false, 1.0f);
							AudioManager.instance.Play(AudioClips.MusicGameMainMenu, true, 1.0f);
						}
						
						// Starts the two-second slide once under one second remains. With the
						// five-second timer it begins four seconds in and finishes one second into
						// RefOn.
						if(mDoMove && !mFadeOff && mEgoTimer < 1.0f)
						{
							mFadeOff = true;
							mEgoFadeTimer = 2.0f;
							mDoMove = false;
						}
						break;
						
					case State.RefOn:
						Vector3 vec = Referee.localPosition;
						// Crossing from 600 to -600 at 350 units per second takes about 3.4
						// seconds. On the crossing frame the new position is not written, so the
						// referee stays just right of -600.
						vec.x -= 350.0f * Time.deltaTime;
						
						if(vec.x <= -600.0f)
						{
							mState = State.Explosion;
							
							ExplosionUITexture.alpha = 1.0f;
							mExplosionTimer = 0.05f;
							
							AudioManager.instance.Play(AudioClips.Detonator, false, 1.0f);
							SuperZombieManager.instance.TheAnnouncer.Play(AnnouncerClips.announcerStadiumSuperZombieBowl, true);
						}
						else
						{
							Referee.localPosition = vec;
						}
						break;
						
					case State.Explosion:
						// Each explosion texture stays up for 0.05 seconds before the next
						// replaces it, and the state ends after the last one.
						mExplosionTimer -= Time.deltaTime;
						
						if(mExplosionTimer < 0.0f)
						{
							mExplosionTimer = 0.05f;
							
							if(++mTextureCnt >= ExplosionTextures.Length)
							{
								ExplosionUITexture.alpha = 0.0f;
								mState = State.Loop;
							}
							else
							{
								ExplosionUITexture.mainTexture = ExplosionTextures[mTextureCnt];
								
								// The sixth texture (index 5) triggers the handover to the
								// spawner. With five or fewer textures this branch never runs.
								if(mTextureCnt == 5)
								{
									Referee.localPosition = new Vector3(600.0f, -317.0f, 0.0f);
									
									mLogoOn = true;
									
									mSpawnManager.SetLevel(GameType.Intro);
									mSpawnManager.Reset();
									
									mSpawnManager.Active = true;
									
									LandMine.gameObject.SetActive(false);
									
									SuperZombieManager.instance.GooglePlay.SetActive(true);
									SuperZombieManager.instance.AppStore.SetActive(true);
								}
							}
						}
						break;
						
					case State.Loop:
						break;
				}
				
				if(mLogoOn)
				{
					// Alpha climbs 2 per second, so the logo and buttons reach full opacity in
					// about half a second. Only then is GameCenterManager allowed.
					if(mLogoSpr.alpha < 1.0f)
					{
						mLogoSpr.alpha += 2.0f * Time.deltaTime;
						
						for(int btnCnt = 0; btnCnt < GameButtons.Length; btnCnt++)
						{
							GameButtons[btnCnt].alpha = mLogoSpr.alpha;
						}
					}
					else
					{
						mLogoOn = false;
						GameCenterManager.instance.Allow = true;
					}
				}
			}
		}
	}
}
