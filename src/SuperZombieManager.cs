/*
 * Central game controller and singleton: it caches the sibling manager components, runs a
 * per-frame state machine, and turns UI button presses into state changes. Awake and Start wire up
 * the UI, the screen metrics and the language. SetState runs the entry actions for each GameState.
 * Update moves Boot to FrontEnd and, in Game, calls UpdateGame; after a game ends it holds a
 * Sponsor countdown and then shows the score screens. During play, AddScore and UpdateGame keep
 * the score, kill streak, yards and Total Carnage timer, and mirror them into the HUD for the
 * current mGameType. GameStart must set mGameType before GameIntro or Game is entered.
 * TransformToScreen and GetDepth map field positions to UI coordinates, draw depth and scale.
 */
using UnityEngine;
using ArabicSupport;

namespace SuperZombie
{
	public class SuperZombieManager : MonoBehaviour
	{
        /// <summary>
        /// Both roots start at alpha 0 in Awake and are shown by the first Boot Update. Root2D also
        /// supplies the panel size, manualHeight and localScale.x that the screen metrics use.
        /// </summary>
        public UIRoot Root2D;
        public UIRoot Root3D;

        public Camera Camera3D;

        public Player ThePlayer;
		
		public GameObject FEobject;
		public GameObject IntroObject;
		
		public UIPanel  GameEndWidget;
		public GameObject LanguagesObject;
		
		public GameObject GameEndZZObject;
		public GameObject GameEndRMObject;
		public GameObject GameEndBMObject;
		public GameObject GameEndTCObject;
		
		public GameObject AchZZObject;
		public GameObject AchRMObject;
		public GameObject AchBMObject;
		public GameObject AchTCObject;
		
		public GameObject HUDObject;
		
		public Go GoSprite;
		
		public GameObject CreditsObject;
		/// <summary>
		/// The Credits button places these five at x=1200 and tweens them in.
		/// </summary>
		public GameObject Credit1, Credit2, Credit3, Credit4, Credit5;
		public GameObject GameCenterObject;

		public GameObject PausedObject;

		public float ScreenWidth { get { return mScreenWidth; } }

		/// <summary>
		/// Vertical playfield range in UI units. FieldSize = 440 - (-498) = 938. GetDepth clamps y
		/// into this range.
		/// </summary>
		public const int MinFieldY = -498;
		public const int MaxFieldY = 440;
		public const int FieldSize = MaxFieldY - MinFieldY;
	
		/// <summary>
		/// GetDepth lerps scale from ZMaximumScale at MinFieldY down to ZMinimumScale at MaxFieldY.
		/// </summary>
		public const float ZMinimumScale = 2f;
		public const float ZMaximumScale = 3f;
	
		public const float ScreenEdge = 525;
	
		/// <summary>
		/// Assigned in Awake. SetUpGameEnd reaches the announcer through it, and other components
		/// can reach this manager the same way.
		/// </summary>
		public static SuperZombieManager instance;		

		/// <summary>
		/// Indexed by mFontIndex from DoLanguage, which uses indices 0 to 4, so five entries are
		/// needed.
		/// </summary>
		[SerializeField] Font[] Fonts;	
		/// <summary>
		/// Its text is shaped once in Start with ArabicText.DoArabicFix.
		/// </summary>
		[SerializeField] UILabel ArabLanguageLabel;
		/// <summary>
		/// DoLanguage sets these widths: 150 for Arabic, 186 otherwise.
		/// </summary>
		[SerializeField] UIWidget[] ZZRMLabels;
		/// <summary>
		/// DoLanguage sets these widths: 196 for Arabic, 186 otherwise.
		/// </summary>
		[SerializeField] UIWidget[] BMLabels;

		public UILabel DebugLabel;
		public GameObject GooglePlay, AppStore;
		
		/// <summary>
		/// Start sets this to 0. DoLanguage reassigns label fonts only when the computed index
		/// differs, so while the language maps to 0 the labels keep their scene fonts.
		/// </summary>
		private int mFontIndex;
		
		/// <summary>
		/// Root2D.manualHeight divided by the panel height. TransformToScreen uses it to turn
		/// screen pixels into UI units.
		/// </summary>
		private float mScreenRatio;
		
		private float mHalfScreenWidth;
		private float mHalfScreenHeight;
		private float mScreenWidth;
		private float mScreenHeight;
		/// <summary>
		/// Root2D's x scale. TransformToScreen multiplies world positions by it before camera
		/// projection.
		/// </summary>
		private float mRootScale;
		
		private GameState mState;
		
		private PitchManager mPitchManager;
		private SpawnManager mSpawnManager;
		private CharManager mCharManager;
		private AchievementManager mAchvMan;
		private IntroManager mIntroMan;
		private GameIntroManager mGameIntroMan;
		private FloatManager mFloatMan;
		private BloodFactory mBloodFactory;
		private SparksFactory mSparksFactory;
		
		/// <summary>
		/// While false, Update recomputes the screen metrics every frame. It becomes true once the
		/// panel is wider than it is tall.
		/// </summary>
		private bool mScreenOrientationSet;
		
		/// <summary>
		/// The Sponsor state counts this down. SetUpGameEnd sets it to 3.5 seconds.
		/// </summary>
		private float mTimer;
		
		private Announcer mAnnouncer;		
	
		/// <summary>
		/// Set by GameStart. It selects the spawn level, the HUD section, the scoring display and
		/// the end screen.
		/// </summary>
		private GameType mGameType;
	
		private int mScore;
	
		private int mKillStreak;
	
		/// <summary>
		/// AddScore sets this to 5 seconds on each multiplied score. UpdateGame counts it down,
		/// except in TotalCarnage, and resets the streak when it reaches 0. In its last second it
		/// also sets the streak labels' alpha.
		/// </summary>
		private float mKillStreakTimer;
	
		/// <summary>
		/// Entering Game sets this to 5. The ZombieZone and TotalCarnage score displays add it to
		/// mScore.
		/// </summary>
		private int mYards;

		public GameType TypeOfGame { get { return mGameType; } }
		public int Score { get { return mScore; } }
		public int KillStreak { get { return mKillStreak; } }
		public int Yards { get { return mYards; } set { mYards = value; } }
	
		private int mCheerLeaders;
		
		/// <summary>
		/// Grows only after ThePlayer.KickedOff. In TotalCarnage it is clamped at 30 seconds.
		/// </summary>
		private float mTotalCarnageTimer;
		/// <summary>
		/// The timer value at the last once-per-second pulse of the TotalCarnage clock.
		/// </summary>
		private float mLastCarnagePulse;
		private float mDelay;

		public float TotalCarnageTimer { get { return mTotalCarnageTimer; } }

		/// <summary>
		/// Turns spawning on. GameIntro and game end turn it off again.
		/// </summary>
		public void KickOff()
		{
			mSpawnManager.Active = true;
		}
		
		private UIPanel mSponsorPanel;
		/// <summary>
		/// Becomes true when the Sponsor countdown expires. On the following frame Update shows the
		/// score screens.
		/// </summary>
		private bool mPlayedSponsor;

		
		private GameObject mZZ_Hud;
		private UILabel mZZ_ScoreLabel;
		private UILabel mZZ_KillStreakLabel;
		private UILabel mZZ_KillStreakTextLabel;
		private ScaleText mZZ_KillStreakScaleText;
		private ScaleText mZZ_ScoreScaleText;
		
		private GameObject mTC_Hud;
		private UILabel mTC_TimeTextLabel;
		private ScaleText mTC_TimeScaleText;
		
		private GameObject mRM_Hud;
		private UILabel mRM_YardsTextLabel;
		private UILabel mRM_KillStreakLabel;
		private UILabel mRM_KillStreakTextLabel;
		private ScaleText mRM_KillStreakScaleText;
		private ScaleText mRM_YardsScaleText;

		private GameObject mBM_Hud;
		private UILabel mBM_BabesTextLabel;
		private ScaleText mBM_BabesScaleText;

		/// <summary>
		/// Handle returned by AudioManager.Play for the game music. UpdateGame polls it and
		/// SetUpGameEnd fades it out.
		/// </summary>
		private int mGameAudioSource;
		private bool mRefDropped;
        
        private bool mPaused;

		public GameState State
		{
			get { return mState; }
		}
	
		public PitchManager PitchMan
		{
			get { return mPitchManager; }
		}
	
		public SpawnManager SpawnMan
		{
			get { return mSpawnManager; }
		}
	
		public CharManager CharMan
		{
			get { return mCharManager; }
		}
	
		public AchievementManager AchvMan
		{
			get { return mAchvMan; }
		}
	
		public IntroManager IntroMan
		{
			get { return mIntroMan; }
		}

		public GameIntroManager GameIntroMan
		{
			get { return mGameIntroMan; }
		}
	
		public FloatManager FloatMan
		{
			get { return mFloatMan; }
		}

		public BloodFactory BloodFactory
		{
			get { return mBloodFactory; }
		}
	
		public Announcer TheAnnouncer
		{
			get{ return mAnnouncer; }
		}

		public bool RefDropped
		{
			get { return mRefDropped; }
			set { mRefDropped = value; }
		}
		public bool Paused
		{
			get { return mPaused; }
		}
		
		int mAdvertCount = 0;

        /// <summary>
        /// Hides both UI roots and caches the manager components. They are read with GetComponent,
        /// so they must sit on this same GameObject. The state is set to Boot directly, with no
        /// entry actions; Start later calls SetState(Boot). timeleft takes the 0.5-second FPS
        /// interval from the field initializer.
        /// </summary>
        private void Awake()
		{
			Root2D.GetComponent<UIPanel>().alpha = 0f;
			Root3D.GetComponent<UIPanel>().alpha = 0f;
			instance = this;
			mSpawnManager = GetComponent<SpawnManager>();
			mPitchManager = GetComponent<PitchManager>();
			mCharManager = GetComponent<CharManager>();
			mAchvMan = GetComponent<AchievementManager>();
			mIntroMan = GetComponent<IntroManager>();
			mGameIntroMan = GetComponent<GameIntroManager>();
			mFloatMan = GetComponent<FloatManager>();
			mBloodFactory = GetComponent<BloodFactory>();
			mSparksFactory = GetComponent<SparksFactory>();
			mAnnouncer = GetComponent<Announcer>();
			
			mState = GameState.Boot;
			
			timeleft = updateInterval;
			
			mScreenOrientationSet = false;
            mPaused = false;
			GameCenterObject.SetActive(false);
		}
		
		/// <summary>
		/// Looks up the HUD labels by child path under HUDObject, so these paths must exist or the
		/// lookups throw. The ZZ and RM KillStreakText children hold the numeric streak, and the
		/// KillStreak children hold the caption.
		/// </summary>
		private void Start()
		{	
			this.mZZ_Hud = this.HUDObject.transform.Find("ZZ").gameObject;
			this.mZZ_KillStreakLabel = this.HUDObject.transform.Find("ZZ/KillStreakText").GetComponent<UILabel>();
			this.mZZ_KillStreakTextLabel = this.HUDObject.transform.Find("ZZ/KillStreak").GetComponent<UILabel>();
			this.mZZ_ScoreLabel = this.HUDObject.transform.Find("ZZ/ScoreText").GetComponent<UILabel>();
			this.mZZ_KillStreakScaleText = this.mZZ_KillStreakLabel.GetComponent<ScaleText>();
			this.mZZ_ScoreScaleText = this.mZZ_ScoreLabel.GetComponent<ScaleText>();
			
			this.mTC_Hud = this.HUDObject.transform.Find("TC").gameObject;
			this.mTC_TimeTextLabel = this.HUDObject.transform.Find("TC/TimeText").GetComponent<UILabel>();
			this.mTC_TimeScaleText = this.mTC_TimeTextLabel.GetComponent<ScaleText>();
			
			this.mRM_Hud = this.HUDObject.transform.Find("RM").gameObject;
			this.mRM_YardsTextLabel = this.HUDObject.transform.Find("RM/YardsText").GetComponent<UILabel>();
			this.mRM_KillStreakLabel = this.HUDObject.transform.Find("RM/KillStreakText").GetComponent<UILabel>();
			this.mRM_KillStreakTextLabel = this.HUDObject.transform.Find("RM/KillStreak").GetComponent<UILabel>();
			this.mRM_KillStreakScaleText = this.mRM_KillStreakLabel.GetComponent<ScaleText>();
			
			this.mBM_Hud = this.HUDObject.transform.Find("BM").gameObject;
			this.mBM_BabesTextLabel = this.HUDObject.transform.Find("BM/BabesText").GetComponent<UILabel>();
			this.mBM_BabesScaleText = this.mBM_BabesTextLabel.GetComponent<ScaleText>();
		
			mRootScale = this.Root2D.transform.localScale.x;
			
			// Forces landscape, then reads the metrics. If the panel still reports portrait,
			// Update keeps recomputing until width exceeds height.
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			ScreenOrientationUpdate();
			mScreenOrientationSet = mScreenWidth > mScreenHeight;

			DebugLabel.text = mScreenWidth.ToString() + ", " + mScreenHeight.ToString();
		
			// Caps frame rate at 30.
			Application.targetFrameRate = 30;
			
			mAdvertCount = 0;
			// Hides every screen. The first Update then moves to FrontEnd and reveals the roots.
			SetState(GameState.Boot);
			
			ArabLanguageLabel.text = ArabicText.DoArabicFix(ArabLanguageLabel.text);
			
			mFontIndex = 0;
			
			// A language saved by SetLanguage takes priority. Otherwise the name of the system
			// language is used, which DoLanguage compares against its case labels.
			if (PlayerPrefs.HasKey("Language"))
			{
				Localization.language = PlayerPrefs.GetString("Language");
			}
			else
			{
				Localization.language = Application.systemLanguage.ToString();
			}

			DoLanguage();
		}
		
		/// <summary>
		/// Reads the Root2D panel size and derives the ratio and half sizes. For example,
		/// manualHeight 640 with panel height 320 gives a ratio of 2, so a 100-pixel offset becomes
		/// 200 UI units.
		/// </summary>
		private void ScreenOrientationUpdate()
		{
			if (!mScreenOrientationSet)
			{	
				var panel = Root2D.GetComponent<UIPanel>();
				mScreenWidth = panel.width;
				mScreenHeight = panel.height;
				
				mScreenRatio = Root2D.manualHeight / mScreenHeight;
				
				mHalfScreenWidth = mScreenWidth * 0.5f;
				mHalfScreenHeight = mScreenHeight * 0.5f;
				
				mScreenOrientationSet = mScreenWidth > mScreenHeight;
			}
		}
		
		/// <summary>
		/// Broadcasts BoxReset and hides all four end screens and all four achievement screens.
		/// </summary>
		private void DeActivateScreens()
		{
			NGUITools.Broadcast("BoxReset");
			GameEndZZObject.SetActive(false);
			GameEndRMObject.SetActive(false);
			GameEndBMObject.SetActive(false);	
			GameEndTCObject.SetActive(false);	
			
			AchZZObject.SetActive(false);
			AchRMObject.SetActive(false);
			AchBMObject.SetActive(false);	
			AchTCObject.SetActive(false);	
		}
		
		/// <summary>
		/// Stores the new state and runs its entry actions. BoxReset is broadcast first on every
		/// transition.
		/// </summary>
		public void SetState(GameState newState)
		{
			NGUITools.Broadcast("BoxReset");
			mState = newState;
			
			switch (mState)
			{
			// Hides the store buttons, HUD, intro, credits, pause and language screens until
			// Update's Boot case moves on to FrontEnd.
			case GameState.Boot:

				GooglePlay.SetActive(false);
				AppStore.SetActive(false);
				GoSprite.Reset();
	
				mTimer = 0.1f;
	
				this.IntroObject.SetActive(false);
				this.HUDObject.SetActive(false);
				CreditsObject.SetActive(false);
				PausedObject.SetActive(false);
				LanguagesObject.SetActive(false);

				this.DeActivateScreens();
			
				break;
	
			// Resets the effect pools and the characters, hides the player and sets the spawner to
			// the Intro level. Then it shows the front end with the intro manager active.
			case GameState.FrontEnd:

				GooglePlay.SetActive(false);
				AppStore.SetActive(false);
				AudioManager.instance.Reset();
				mBloodFactory.Reset();
				mSparksFactory.Reset();
				this.HUDObject.SetActive(false);
	
				this.DeActivateScreens();
	
				ThePlayer.Hide();
	
				mCharManager.Reset();
				mSpawnManager.Reset();
				mSpawnManager.SetLevel(GameType.Intro);
				mPitchManager.Reset();
	
				this.IntroObject.SetActive(false);
				this.FEobject.SetActive(true);
				mIntroMan.Reset();
				mIntroMan.Active = true;
				break;
	
			// ClearHUD reads mGameType here, so GameStart sets the type before calling this.
			// Spawning stays off until KickOff.
			case GameState.GameIntro:
					
				// Forces a full garbage collection at this transition.
				System.GC.Collect();
					
				AudioManager.instance.Reset();
					
				ClearHUD();
				mFloatMan.Reset();
				this.DeActivateScreens();
					
				mCharManager.Reset();
				mSpawnManager.Reset();
				mSpawnManager.Active = false;
				mIntroMan.Active = false;
				mGameIntroMan.Reset();
				mGameIntroMan.Active = true;
					
				this.FEobject.SetActive(false);
				this.IntroObject.SetActive(true);
				this.HUDObject.SetActive(true);
					
				break;
			
			// Starts the intro music and keeps its handle for UpdateGame. It sets the spawn level
			// from mGameType, resets every manager and the player, and zeroes the score, streak
			// and timers. Yards start at 5.
			case GameState.Game:
				mGameAudioSource = AudioManager.instance.Play(AudioClips.MusicGameIntro, false);
				mAnnouncer.Reset();
				GoSprite.Reset();
				mBloodFactory.Reset();
				this.HUDObject.SetActive(true);
				ClearHUD();
				mFloatMan.Reset();
				this.DeActivateScreens();	
				this.IntroObject.SetActive(false);
				mGameIntroMan.Active = false;
				this.FEobject.SetActive(false);
				mSpawnManager.SetLevel(mGameType);
				mCharManager.Reset();
				mSpawnManager.Reset();
				mPitchManager.Reset();
				mAchvMan.Reset();
				ThePlayer.Reset();
				
				ThePlayer.Active = true;
				
				mScore = 0;
				mKillStreak = 0;
				mKillStreakTimer = 0f;
				mYards = 5;
				mTotalCarnageTimer = 0f;
				mLastCarnagePulse = 0f;
	
				break;
			
			// SetUpGameEnd replaces mState with Sponsor, so GameOver and GameComplete last only
			// for this call. GameOver returns later, from the Sponsor countdown.
			case GameState.GameOver:
					
				AudioManager.instance.Play(AudioClips.PlayerDie, false);
				mAchvMan.PlayerKilled();
				
				ThePlayer.IsDead = true;
					
				SetUpGameEnd();			
				
				break;

			case GameState.GameComplete:

				ThePlayer.KillPowerUp();
				
				SetUpGameEnd();			
				
				break;
			}
		}
		
		/// <summary>
		/// Stops play, fades the music over 4 seconds and zeroes the end widget's alpha. It then
		/// switches to Sponsor with a 3.5-second countdown. The state is assigned directly, so
		/// SetState's entry actions do not run.
		/// </summary>
		private void SetUpGameEnd()
		{
			if (mGameType == GameType.RunningMan)
			{
				GameEndRMObject.transform.Find("Player/Sprite1").GetComponent<SpriteAnim>().SetAnimationSet(AnimationSets.EndScreenPlayerCelebrationStartA);
			}
			
			this.HUDObject.SetActive(false);
			

			// The fade needs mGameAudioSource, which SetState(Game) and UpdateGame keep up to
			// date.
			AudioManager.instance.FadeAndEnd(mGameAudioSource, 4f);
			AudioManager.instance.Play(AudioClips.OnPlayerDeathCrowdCheer, false);
			
			// Picks one of the four post-game announcer clips; Random.Range with int bounds excludes
			// the upper bound.
			instance.TheAnnouncer.Play(AnnouncerClips.announcerStadiumPostGame01 + Random.Range(0, 4), true);
			
			mAchvMan.CheckPB();
			
			ThePlayer.Active = false;
			mSpawnManager.Active = false;
			ThePlayer.KillPowerUp();
			ThePlayer.Active = false;
			mPitchManager.Active = false;
			mCharManager.SetCollisionChecks(false);
			
			GameEndWidget.alpha = 0f;
			
			// At the 30 fps cap, 3.5 seconds is about 105 frames before the score screen.
			mTimer = 3.5f;
			mPlayedSponsor = false;
			
			mState = GameState.Sponsor;
		}
		
		/// <summary>
		/// Shows the end screen or the achievement screen for mGameType; ach=true picks
		/// achievements. In FrontEnd the FEButtons set, which switches between modes, is shown.
		/// Otherwise the GEButtons set is shown. A type with no case leaves t null and changes
		/// nothing.
		/// </summary>
		private void SetScreen(bool ach)
		{
			NGUITools.Broadcast("BoxReset");
			
			Transform t = null;
			switch (mGameType)
			{
			case GameType.ZombieZone:
		
				GameEndZZObject.SetActive(!ach);
				AchZZObject.SetActive(ach);
				t = AchZZObject.transform;
				break;
			
			case GameType.RunningMan:
				
				GameEndRMObject.SetActive(!ach);
				AchRMObject.SetActive(ach);
				t = AchRMObject.transform;
				break;
		
			case GameType.BabeMagnet:
				
				GameEndBMObject.SetActive(!ach);
				AchBMObject.SetActive(ach);
				t = AchBMObject.transform;
				break;
			
			case GameType.TotalCarnage:
				
				GameEndTCObject.SetActive(!ach);
				AchTCObject.SetActive(ach);
				t = AchTCObject.transform;
				break;
			}
			
			if (t != null)
			{	
				if (mState == GameState.FrontEnd)
				{
					t.Find("GEButtons").gameObject.SetActive(false);		
					t.Find("FEButtons").gameObject.SetActive(true);		
				}
				else
				{
					t.Find("GEButtons").gameObject.SetActive(true);		
					t.Find("FEButtons").gameObject.SetActive(false);		
				}
			}
		}
		/// <summary>
		/// Pauses when the application gains focus (focusStatus true). PauseGame itself acts only
		/// during Game.
		/// </summary>
		private void OnApplicationFocus(bool focusStatus) {
            if (focusStatus == true)
            {
                PauseGame();
            }
		}
		
		/// <summary>
		/// Restores normal time scale and audio volume and hides the pause screen.
		/// </summary>
		private void UnPause()
		{
			Time.timeScale = 1f;
			mPaused = false;
            AudioListener.volume = 1;
			PausedObject.SetActive(false);
		}
		
		/// <summary>
		/// A time scale of 0 zeroes Time.deltaTime, so every deltaTime-driven timer in UpdateGame
		/// freezes while Update keeps running.
		/// </summary>
		public void PauseGame()
		{
			if (mState == GameState.Game)
			{
				AudioListener.volume = 0;
                mPaused = true;
				Time.timeScale = 0f;
				PausedObject.SetActive(true);	
					
		    }
		}
        private float updateInterval = 0.5F;
		
		float accum=0; // FPS accumulated over the interval
		private int frames;
		private float timeleft;


        /// <summary>
        /// Each frame it checks the pause key, refreshes the screen metrics, updates the FPS
        /// counters and then runs the current state.
        /// </summary>
        void Update()
		{
			if(Input.GetKeyDown("p")){
					PauseGame();
			}
			

			ScreenOrientationUpdate();
			
			timeleft -= Time.deltaTime;
            // Adds the instantaneous frame rate. Every updateInterval (0.5 s) the counters reset
            // and the debug label shows the system language.
            accum += Time.timeScale/Time.deltaTime;
			++frames;
			// Interval ended - update GUI text and start new interval
			if( timeleft <= 0.0 )
			{
				float FPS = accum/frames;
				string format = string.Format("{0:F2} FPS : ", FPS) + AudioManager.instance.Playing.ToString();
				DebugLabel.text = Application.systemLanguage.ToString();
				timeleft = updateInterval;
				accum = 0.0F;
				frames = 0;
			}
			

	
			switch (mState)
			{
			// Runs once on the first Update after Start. It checks existing achievements, enters
			// FrontEnd and reveals both UI roots.
			case GameState.Boot:


				mAchvMan.CheckExistingAchievements();
				
			
				SetState(GameState.FrontEnd);
				Root2D.GetComponent<UIPanel>().alpha = 1f;
				Root3D.GetComponent<UIPanel>().alpha = 1f;
				break;
	
			case GameState.Game:
				
				UpdateGame();
				break;
	
			case GameState.GameOver:
			case GameState.GameComplete:
					
				// Fades the end widget in at 2 units per second, so it reaches full opacity in
				// about 0.5 seconds.
				if (GameEndWidget.alpha < 1f)
					GameEndWidget.alpha += 2f * Time.deltaTime;
				break;
	
			// Counts mTimer down. Once it expires, the next frame fills in and shows the score
			// screen and sets GameOver directly, then starts the looping game-over music.
			case GameState.Sponsor:
				
				if (mPlayedSponsor)
				{
					SetScoreScreens();
					SetScreen(false);
					mState = GameState.GameOver;
					AudioManager.instance.Play(AudioClips.MusicGameGameOver, true);
				
				}
				else
				{
					if (mTimer > 0f)
					{
						mTimer -= Time.deltaTime;
					}
					else
					{
						mPlayedSponsor = true;
					}				
				}
				break;
			}
		}	
	
		/// <summary>
		/// UI button callback. It dispatches on the exact name of the pressed GameObject. An
		/// unknown name only plays the click sound.
		/// </summary>
		public void GameStart(GameObject obj)
		{
			AudioManager.instance.Play(AudioClips.ZombieDeath2, false);
			// The four mode buttons record the game type and go through GameIntro.
			if (obj.name == "ZombieZone")
			{
				mGameType = GameType.ZombieZone;
				this.SetState(GameState.GameIntro);
			}
			
			else if (obj.name == "RunningMan")
			{
				mGameType = GameType.RunningMan;
				this.SetState(GameState.GameIntro);
			}
			
			else if (obj.name == "BabeMagnet")
			{
				mGameType = GameType.BabeMagnet;
				this.SetState(GameState.GameIntro);
			}
			
			else if (obj.name == "TotalCarnage")
			{
				mGameType = GameType.TotalCarnage;
				this.SetState(GameState.GameIntro);
			}
			
			else if (obj.name == "PlayAgain")
			{
				AudioManager.instance.Reset();
				this.SetState(GameState.Game);
			}		
			
			else if (obj.name == "Menu")
			{
				this.SetState(GameState.FrontEnd);
			}
			
			else if (obj.name == "Points")
			{
				SetScreen(false);
			}
			
			else if (obj.name == "AchievementsEnd")
			{
				SetScreen(true);
			}
			
			else if (obj.name == "Awards")
			{
				// Opens the achievements from the front end on the ZombieZone tab. SetScreen shows
				// FEButtons because the state is still FrontEnd.
				FEobject.SetActive(false);
				mGameType = GameType.ZombieZone;				
				SetScreen(true);
			}
			else if (obj.name == "BackAch")
			{
				FEobject.SetActive(true);				
				DeActivateScreens();
			}
			
			else if (obj.name == "ZombieZoneAch")
			{
				DeActivateScreens();
				mGameType = GameType.ZombieZone;
				
				SetScreen(true);
			}
			else if (obj.name == "RunningManAch")
			{
				DeActivateScreens();
				mGameType = GameType.RunningMan;
				
				SetScreen(true);
			}
			else if (obj.name == "BabeMagnetAch")
			{
				DeActivateScreens();
				mGameType = GameType.BabeMagnet;
				
				SetScreen(true);
			}
			else if (obj.name == "TotalCarnageAch")
			{
				DeActivateScreens();
				mGameType = GameType.TotalCarnage;
				
				SetScreen(true);
			}
			else if (obj.name == "wipe")
			{
				// Deletes every PlayerPrefs key, including the saved language.
				PlayerPrefs.DeleteAll();
			}
			
			else if (obj.name == "Skip")
			{
				// Performs the same steps as the end of the Sponsor countdown, without starting
				// the game-over music.
				SetScoreScreens();
				SetScreen(false);
				mState = GameState.GameOver;
			}
			else if (obj.name == "Credits")
			{
				NGUITools.Broadcast("BoxReset");
				FEobject.SetActive(false);
				CreditsObject.SetActive(true);
				// Each credit starts at x=1200 and tweens over 2 seconds to its own x. Delays rise
				// by 0.25 s, so the fifth credit lands at 3 s.
				Vector3 temp = Credit1.transform.localPosition;
				temp.x = 1200f;
				Credit1.transform.localPosition = temp;
				
				temp = Credit2.transform.localPosition;
				temp.x = 1200f;
				Credit2.transform.localPosition = temp;
				temp = Credit3.transform.localPosition;
				temp.x = 1200f;
				Credit3.transform.localPosition = temp;
				temp = Credit4.transform.localPosition;
				temp.x = 1200f;
				Credit4.transform.localPosition = temp;
				temp = Credit5.transform.localPosition;
				temp.x = 1200f;
				Credit5.transform.localPosition = temp;
				
				iTween.MoveTo(Credit1, iTween.Hash("x", -565, "time", 2, "delay", 0, "islocal", true,  "easetype", iTween.EaseType.easeInOutSine));
				iTween.MoveTo(Credit2, iTween.Hash("x", -431, "time", 2,  "delay", 0.25f, "islocal", true,  "easetype", iTween.EaseType.easeInOutSine));
				iTween.MoveTo(Credit3, iTween.Hash("x", -286, "time", 2,  "delay", 0.5f, "islocal", true,  "easetype", iTween.EaseType.easeInOutSine));
				iTween.MoveTo(Credit4, iTween.Hash("x", -160, "time", 2,  "delay", 0.75f, "islocal", true,  "easetype", iTween.EaseType.easeInOutSine));
				iTween.MoveTo(Credit5, iTween.Hash("x", -49, "time", 2,  "delay", 1f, "islocal", true, "easetype", iTween.EaseType.easeInOutSine));
				FireworkManager.instance.Reset();
				FireworkManager.instance.Active = true;
				AudioManager.instance.Play(AudioClips.OnPlayerDeathCrowdCheer, false);
			}
				
			else if (obj.name == "Languages")
			{
				FEobject.SetActive(false);
				LanguagesObject.SetActive(true);
			}
			
			else if (obj.name == "BackFromLanguages")
			{
				FEobject.SetActive(true);				
				LanguagesObject.SetActive(false);
			}
			
			else if (obj.name == "BackFromCredits")
			{
				FEobject.SetActive(true);				
				CreditsObject.SetActive(false);
				FireworkManager.instance.Active = false;
            }

			else if (obj.name == "GameCenter")
			{
                GameCenterManager.instance.ShowGameCenter();
            }

			else if (obj.name == "PausedResume")
			{
				UnPause();
			}
			
			else if (obj.name == "PausedMenu")
			{
				// Stops play and returns to FrontEnd. UnPause runs last to restore the time scale
				// and volume that PauseGame zeroed.
				ThePlayer.Active = false;
				mSpawnManager.Active = false;
				ThePlayer.KillPowerUp();
				ThePlayer.Active = false;
				mPitchManager.Active = false;
				this.SetState(GameState.FrontEnd);
				mFloatMan.Reset();

				UnPause();
			}
			
			else if (obj.name == "PausedPlayAgain")
			{
				// Restarts Game with the same mode, then unpauses.
				AudioManager.instance.Reset();
				ThePlayer.Active = false;
				mSpawnManager.Active = false;
				ThePlayer.KillPowerUp();
				ThePlayer.Active = false;
				mPitchManager.Active = false;
				this.SetState(GameState.Game);
				mFloatMan.Reset();

				UnPause();
			}
		}
		
		/// <summary>
		/// The button's name is the language name. It is saved under "Language" and Start reads it
		/// back.
		/// </summary>
		public void SetLanguage(GameObject obj)
		{
			AudioManager.instance.Play(AudioClips.ZombieDeath2, false);
			Localization.language = obj.name;
			PlayerPrefs.SetString("Language", obj.name);
			DoLanguage();
		}
		
		/// <summary>
		/// Broadcasts OnLocalize so localized labels refresh, then picks a font group and updates
		/// every label under Root2D, inactive ones included. Labels named LabelNC are skipped for
		/// both font and text.
		/// </summary>
		private void DoLanguage()
		{
			NGUITools.Broadcast("OnLocalize");

			AchievementManager.instance.SetPB();
			
			int newFont = 0;
			
			// 0 is the default font; 1 covers Russian, Polish, Turkish, Greek and Vietnamese; 2
			// covers the CJK languages; 3 is Thai; 4 is Arabic.
			switch (Localization.language)
			{
			case "Russian":
			case "Polish":
			case "Turkish":
			case "Greek":
			case "Vietnamese":
				
				newFont = 1;
				
				break;
			
			case "Japanese":
			case "Simplified Chinese":
			case "Traditional Chinese":
			case "Korean":
				
				newFont = 2;
				
				break;
			
			case "Thai":
				
				newFont = 3;
				
				break;
								
			case "Arabic":
				
				newFont = 4;
				
				break;
			
			}
			
			UILabel[] labels = Root2D.GetComponentsInChildren<UILabel>(true);
			
			if (mFontIndex != newFont)
			{
				mFontIndex = newFont;
				
				foreach (UILabel label in labels)
				{
					if (label.name != "LabelNC")
					{
						label.trueTypeFont = this.Fonts[mFontIndex];
					}
				}    
			}
			
			foreach (UILabel label in labels)
			{
				if (label.name != "LabelNC")
				{
					string text = label.text;
					
					UILocalize locStuff = label.GetComponent<UILocalize>();
					
					// For Arabic, UILocalize is turned off so a later OnLocalize cannot overwrite
					// the shaped text. The text is reloaded from the localization key when one
					// exists, then shaped with DoArabicFix.
					if (Localization.language == "Arabic")
					{
						if (locStuff != null)
						{
							locStuff.enabled = false;
							
							text = Localization.Get(locStuff.key);
							
						}
						
						label.text = ArabicText.DoArabicFix(text);
					}
					else
					{
						// For other languages, UILocalize is turned back on and its text is
						// reloaded. Labels without UILocalize keep their current text.
						if (locStuff != null)
						{
							locStuff.enabled = true;
							text = Localization.Get(locStuff.key);
							label.text = text;
						}
					}
				}
			}
			
			
			foreach (UIWidget label in this.ZZRMLabels)
			{
				label.width = (Localization.language == "Arabic") ? 150 : 186;
			}
			
			foreach (UIWidget label in this.BMLabels)
			{
				label.width = (Localization.language == "Arabic") ? 196 : 186;
			}
			
			
		}
		
		/// <summary>
		/// Shows only the HUD section for mGameType; ZombieZone and TotalCarnage share the ZZ
		/// section. It resets every counter label and hides the streak labels.
		/// </summary>
		private void ClearHUD()
		{
			this.mZZ_Hud.SetActive(mGameType == GameType.ZombieZone || mGameType == GameType.TotalCarnage);
			this.mTC_Hud.SetActive(mGameType == GameType.TotalCarnage);
			this.mBM_Hud.SetActive(mGameType == GameType.BabeMagnet);
			this.mRM_Hud.SetActive(mGameType == GameType.RunningMan);
			
			if (mGameType == GameType.ZombieZone)
			{
				// Setting the UILocalize key as well keeps the caption correct after a later
				// OnLocalize broadcast.
				this.mZZ_KillStreakTextLabel.GetComponent<UILocalize>().key = "KillStreak";
				this.mZZ_KillStreakTextLabel.text = Localization.Get("KillStreak");
			}
			else if (mGameType == GameType.TotalCarnage)
			{
				this.mZZ_KillStreakTextLabel.GetComponent<UILocalize>().key = "Kills";
				this.mZZ_KillStreakTextLabel.text = Localization.Get("Kills");
			}
			

			this.mTC_TimeTextLabel.text = "30";

			this.mZZ_KillStreakLabel.alpha = this.mZZ_KillStreakTextLabel.alpha = 0f;
			
			this.mZZ_ScoreLabel.text = "0";
			this.mZZ_KillStreakLabel.text = "0";
			
			this.mBM_BabesTextLabel.text = "0";
			
			this.mRM_YardsTextLabel.text = "0";
			this.mRM_KillStreakLabel.alpha = this.mRM_KillStreakTextLabel.alpha = 0f;
		}
		
		/// <summary>
		/// The displayed score includes yards. For example, 120 points and 5 yards shows 125.
		/// </summary>
		private void SetScoreHUD()
		{
			if (mGameType == GameType.ZombieZone || mGameType == GameType.TotalCarnage)
			{
				this.mZZ_ScoreLabel.text = (mScore + mYards).ToString();
			}
		}
		
		/// <summary>
		/// RunningMan has its own streak labels. BabeMagnet shows no streak.
		/// </summary>
		private void SetKillStreakHUD()
		{
			if (mGameType == GameType.ZombieZone || mGameType == GameType.TotalCarnage)
			{
				this.mZZ_KillStreakLabel.text = mKillStreak.ToString();
				this.mZZ_KillStreakScaleText.Pulse();
			}
			else if (mGameType == GameType.RunningMan)
			{
				this.mRM_KillStreakLabel.text = mKillStreak.ToString();	
				this.mRM_KillStreakScaleText.Pulse();
			}
		}
		
		/// <summary>
		/// Reads the count from AchievementManager rather than from a field here.
		/// </summary>
		public void SetCheerleaderHUD()
		{
			this.mBM_BabesTextLabel.text = AchievementManager.instance.CheerleadersCollected.ToString();	
			this.mBM_BabesScaleText.Pulse();
		}
		
		
		/// <summary>
		/// Runs each frame in Game. It drives the announcer, the music, the streak label fades, the
		/// yards and score text and the TotalCarnage clock, and then checks achievements.
		/// </summary>
		private void UpdateGame()
		{
			
			mAnnouncer.UpdateAnnouncer(mGameType);
			
			// The intro track is played without looping. When it ends, the game loop track starts,
			// and it is restarted whenever it ends.
			if (!AudioManager.instance.IsPlaying(mGameAudioSource))
			{
				mGameAudioSource = AudioManager.instance.Play(AudioClips.MusicGameGameLoop, false);
			}
			
			
			if (mGameType == GameType.ZombieZone || mGameType == GameType.TotalCarnage)
			{
				// Above 1 second of streak time the labels fade in at 2 per second. In the final
				// second their alpha equals the remaining time; for example, 0.4 seconds left
				// gives alpha 0.4.
				if (mKillStreakTimer > 1f)
				{
					if (mZZ_KillStreakTextLabel.alpha < 1f)
						mZZ_KillStreakTextLabel.alpha += Time.deltaTime * 2;
					mZZ_KillStreakLabel.alpha = mZZ_KillStreakTextLabel.alpha;
				}
				else
				{
					mZZ_KillStreakLabel.alpha = mZZ_KillStreakTextLabel.alpha = mKillStreakTimer;
				}
			}
			else if (mGameType == GameType.RunningMan)
			{
				mRM_YardsTextLabel.text = mYards.ToString();
				
				if (mKillStreakTimer > 1f)
				{
					if (mRM_KillStreakTextLabel.alpha < 1f)
						mRM_KillStreakTextLabel.alpha += Time.deltaTime * 2;
					mRM_KillStreakLabel.alpha = mRM_KillStreakTextLabel.alpha;
				}
				else
				{
					mRM_KillStreakLabel.alpha = mRM_KillStreakTextLabel.alpha = mKillStreakTimer;
				}
			}
			
			// Only ZombieZone refreshes the score every frame, so changes to yards show at once.
			// TotalCarnage refreshes it through AddScore.
			if (mGameType == GameType.ZombieZone)
			{
				SetScoreHUD();
			}
			
			if (ThePlayer.KickedOff)
			{
				mTotalCarnageTimer+= Time.deltaTime;
			}
			
			if (mGameType == GameType.TotalCarnage)
			{
				
				// Pulses the timer once per elapsed second.
				if (mTotalCarnageTimer - mLastCarnagePulse >= 1f)
				{
					// The pulse time is set to the current time rather than advanced by exactly 1,
					// so each pulse comes at least one second after the previous one.
					mLastCarnagePulse = mTotalCarnageTimer;
					mTC_TimeScaleText.Pulse();
				}
				
				// Clamping to 30 makes the label read 0.0. SetState(GameComplete) ends play
				// through SetUpGameEnd.
				if (mTotalCarnageTimer > 30f)
				{
					mTotalCarnageTimer = 30f;
					mAchvMan.TotalCarnageComplete();
					this.SetState(GameState.GameComplete);
					ThePlayer.SetAnimation(AnimationSets.PlayerCelebrationStart);
				}
				
				// For example, a timer of 12.34 shows "17.7".
				mTC_TimeTextLabel.text = string.Format("{0:0.0}", 30f - mTotalCarnageTimer);
			}
			
			// TotalCarnage is excluded, so its streak never expires once set and its labels stay
			// visible.
			if (mKillStreakTimer > 0f && mGameType != GameType.TotalCarnage)
			{
				mKillStreakTimer -= Time.deltaTime;
				
				if (mKillStreakTimer <= 0f)
				{
					mKillStreak = 0;
				}
			}
			
	        mAchvMan.CheckAchievements();
		}
	
		
		/// <summary>
		/// Removes the pitch's horizontal offset and applies the root scale, then projects with
		/// Camera3D. The result is re-centred on the screen middle and converted to UI units. For
		/// example, a point projected 100 pixels right of centre with ratio 2 gives x=200.
		/// </summary>
		public Vector3 TransformToScreen(Vector3 tPos)
		{ 
			tPos.x -= mPitchManager.Offset;
			
			tPos *= mRootScale;
			
			Vector3 screenPos = Camera3D.WorldToScreenPoint(tPos);
			
			float x =  (screenPos.x - mHalfScreenWidth) * mScreenRatio;
			float y =  (screenPos.y - mHalfScreenHeight) * mScreenRatio;
			
			return new Vector3(x, y, 0f);
		}
		
		/// <summary>
		/// Clamps y to the field and maps it to a scale and a draw depth, so lower positions get
		/// larger sprites and higher depth. With y=-498: val=0, scale 3, depth 20+938/4 = 254. With
		/// y=0: val 498, scale about 2.47, depth 20+110 = 130. With y=440: scale 2, depth 20.
		/// </summary>
		public int GetDepth(float y, out float scale)
		{	
			int newY = Mathf.Max(Mathf.Min((int)y, MaxFieldY), MinFieldY);

			
			int val = newY + Mathf.Abs(MinFieldY);
			float f = (float)val / FieldSize;
			
			scale = Mathf.Lerp(ZMaximumScale, ZMinimumScale, f);
			
			int ret = 20 + ((FieldSize - val) / 4);

			return ret;
		}
		
		
		public void AddYard()
		{
			
		}

		/// <summary>
		/// Scores of zero or less are ignored. With the multiplier, the streak increases first, so
		/// consecutive kills score ×1, ×2, ×3; for example, a 10-point third kill adds 30. Each one
		/// restarts the 5-second streak timer.
		/// </summary>
		public void AddScore(int score, bool useMultiplier, Vector3 Pos)
		{
			
			if (score > 0)
			{
				int total = score;
				
				if (useMultiplier)
				{
					++mKillStreak;
					total = score * mKillStreak;
					mKillStreakTimer = 5f;
					this.SetKillStreakHUD();
				}
				
				mScore+= total;
				
				if (mGameType == GameType.ZombieZone || mGameType == GameType.TotalCarnage)
			    	mFloatMan.SetFloater("+" + score.ToString(), Pos);
				this.SetScoreHUD();
				
				mZZ_ScoreScaleText.Pulse();
			}
		}
		
		/// <summary>
		/// Fills the end screen for mGameType using localized format strings with a {0} slot.
		/// ZombieZone shows cheerleaders and referees collected, while TotalCarnage shows their
		/// deaths. The named children must exist.
		/// </summary>
		private void SetScoreScreens()
		{
			if (mGameType == GameType.ZombieZone)
			{
				GameEndZZObject.transform.Find("ZZScore").GetComponent<UILabel>().text = (mScore + mYards).ToString();
				GameEndZZObject.transform.Find("Player/Label").GetComponent<UILabel>().text = string.Format(Localization.Get("YardsDistance"), mYards.ToString());
				GameEndZZObject.transform.Find("Cheerleader/Label").GetComponent<UILabel>().text = string.Format(Localization.Get("XMultiplier"), mAchvMan.CheerleadersCollected.ToString());
				GameEndZZObject.transform.Find("Referee/Label").GetComponent<UILabel>().text = string.Format(Localization.Get("XMultiplier"), mAchvMan.RefereesCollected.ToString());
				GameEndZZObject.transform.Find("Hand/Label").GetComponent<UILabel>().text = string.Format(Localization.Get("XMultiplier"), mAchvMan.ZombieHandsKilled.ToString());
				GameEndZZObject.transform.Find("Band/Label").GetComponent<UILabel>().text = string.Format(Localization.Get("XMultiplier"), mAchvMan.MarchingBandKilled.ToString());
				GameEndZZObject.transform.Find("Lawnmower/Label").GetComponent<UILabel>().text = string.Format(Localization.Get("XMultiplier"), mAchvMan.LawnmowerZombiesKilled.ToString());
				GameEndZZObject.transform.Find("SlowZombie/Label").GetComponent<UILabel>().text = string.Format(Localization.Get("XMultiplier"), mAchvMan.SlowZombiesKilled.ToString());
				GameEndZZObject.transform.Find("MascotBomber/Label").GetComponent<UILabel>().text = string.Format(Localization.Get("XMultiplier"), mAchvMan.MascotBombersKilled.ToString());
				GameEndZZObject.transform.Find("FastZombie/Label").GetComponent<UILabel>().text = string.Format(Localization.Get("XMultiplier"), mAchvMan.FastZombiesKilled.ToString());
				GameEndZZObject.transform.Find("BigZombie/Label").GetComponent<UILabel>().text = string.Format(Localization.Get("XMultiplier"), mAchvMan.BigZombiesKilled.ToString());
			}
			
			else if (mGameType == GameType.RunningMan)
			{
				GameEndRMObject.transform.Find("RMScore").GetComponent<UILabel>().text = string.Format(Localization.Get("YardsDistance"), mYards.ToString());
			}
			
			else if (mGameType == GameType.BabeMagnet)
			{
				GameEndBMObject.transform.Find("BMScore").GetComponent<UILabel>().text = string.Format(Localization.Get("BabesRescued"), mAchvMan.CheerleadersCollected.ToString());
			}
			
			else if (mGameType == GameType.TotalCarnage)
			{
				GameEndTCObject.transform.Find("TCScore").GetComponent<UILabel>().text = (mScore + mYards).ToString();
				GameEndTCObject.transform.Find("Player/Label").GetComponent<UILabel>().text = string.Format(Localization.Get("YardsDistance"), mYards.ToString());
				GameEndTCObject.transform.Find("Cheerleader/Label").GetComponent<UILabel>().text = string.Format(Localization.Get("XMultiplier"), mAchvMan.CheerleaderDeaths.ToString());
				GameEndTCObject.transform.Find("Referee/Label").GetComponent<UILabel>().text = string.Format(Localization.Get("XMultiplier"), mAchvMan.RefereeDeaths.ToString());
				GameEndTCObject.transform.Find("Hand/Label").GetComponent<UILabel>().text = string.Format(Localization.Get("XMultiplier"), mAchvMan.ZombieHandsKilled.ToString());
				GameEndTCObject.transform.Find("Band/Label").GetComponent<UILabel>().text = string.Format(Localization.Get("XMultiplier"), mAchvMan.MarchingBandKilled.ToString());
				GameEndTCObject.transform.Find("Lawnmower/Label").GetComponent<UILabel>().text = string.Format(Localization.Get("XMultiplier"), mAchvMan.LawnmowerZombiesKilled.ToString());
				GameEndTCObject.transform.Find("SlowZombie/Label").GetComponent<UILabel>().text = string.Format(Localization.Get("XMultiplier"), mAchvMan.SlowZombiesKilled.ToString());
				GameEndTCObject.transform.Find("MascotBomber/Label").GetComponent<UILabel>().text = string.Format(Localization.Get("XMultiplier"), mAchvMan.MascotBombersKilled.ToString());
				GameEndTCObject.transform.Find("FastZombie/Label").GetComponent<UILabel>().text = string.Format(Localization.Get("XMultiplier"), mAchvMan.FastZombiesKilled.ToString());
				GameEndTCObject.transform.Find("BigZombie/Label").GetComponent<UILabel>().text = string.Format(Localization.Get("XMultiplier"), mAchvMan.BigZombiesKilled.ToString());			
			}
		}
		
		/// <summary>
		/// Moves each achievement 40 units toward the centre line; an x of exactly 0 moves to +40.
		/// It then places the five navigation buttons on each of the four achievement screens at
		/// fixed x positions.
		/// </summary>
		private void MoveFor43Aspect()
		{		
			foreach (Achievement ach in AchievementManager.instance.Achievements)
			{
				Vector3 temp = ach.transform.localPosition;
				
				if (temp.x > 0f)
					temp.x -= 40f;
				else
					temp.x += 40f;
				
				ach.transform.localPosition = temp;
			}
			
			FindAndMoveObjectTo(AchZZObject.transform, "FEButtons/ZombieZoneAch", -550f);
			FindAndMoveObjectTo(AchZZObject.transform, "FEButtons/RunningManAch", -250f);
			FindAndMoveObjectTo(AchZZObject.transform, "FEButtons/BabeMagnetAch", 50f);
			FindAndMoveObjectTo(AchZZObject.transform, "FEButtons/TotalCarnageAch", 350f);
			FindAndMoveObjectTo(AchZZObject.transform, "FEButtons/BackAch", 600f);
			
			FindAndMoveObjectTo(AchRMObject.transform, "FEButtons/ZombieZoneAch", -550f);
			FindAndMoveObjectTo(AchRMObject.transform, "FEButtons/RunningManAch", -250f);
			FindAndMoveObjectTo(AchRMObject.transform, "FEButtons/BabeMagnetAch", 50f);
			FindAndMoveObjectTo(AchRMObject.transform, "FEButtons/TotalCarnageAch", 350f);
			FindAndMoveObjectTo(AchRMObject.transform, "FEButtons/BackAch", 600f);
			
			FindAndMoveObjectTo(AchBMObject.transform, "FEButtons/ZombieZoneAch", -550f);
			FindAndMoveObjectTo(AchBMObject.transform, "FEButtons/RunningManAch", -250f);
			FindAndMoveObjectTo(AchBMObject.transform, "FEButtons/BabeMagnetAch", 50f);
			FindAndMoveObjectTo(AchBMObject.transform, "FEButtons/TotalCarnageAch", 350f);
			FindAndMoveObjectTo(AchBMObject.transform, "FEButtons/BackAch", 600f);
			
			FindAndMoveObjectTo(AchTCObject.transform, "FEButtons/ZombieZoneAch", -550f);
			FindAndMoveObjectTo(AchTCObject.transform, "FEButtons/RunningManAch", -250f);
			FindAndMoveObjectTo(AchTCObject.transform, "FEButtons/BabeMagnetAch", 50f);
			FindAndMoveObjectTo(AchTCObject.transform, "FEButtons/TotalCarnageAch", 350f);
			FindAndMoveObjectTo(AchTCObject.transform, "FEButtons/BackAch", 600f);
		}
		
		/// <summary>
		/// Changes only the x of the child's local position. The child path must exist.
		/// </summary>
		private void FindAndMoveObjectTo(Transform parentT, string objName, float xPos)
		{
			Transform obj = parentT.Find(objName);
			
			Vector3 pos = obj.localPosition;
			
			pos.x = xPos;
			
			obj.localPosition = pos;
		}
		
        /// <summary>
        /// Opens a store page in a new browser window by evaluating JavaScript in the hosting page.
        /// A button named GooglePlay opens one store page; any other name opens the other.
        /// </summary>
        public void OpenURL(GameObject obj)
        {
            if (obj.name == "GooglePlay")
            {
                Application.ExternalEval("window.open('https://play.google.com/store/apps/details?id=com.garrero.SZB','SuperZombieBowl Android')");
            }
            else
            {
                Application.ExternalEval("window.open('https://itunes.apple.com/us/app/super-zombie-bowl/id959258813?mt=8','SuperZombieBowl iOS')");
            }
        }
    }
}
