/*
 * Spawns zombies, landmines, power-ups and cheerleaders as the pitch scrolls, using a LevelData
 * array for each game type. Awake turns each array's level lengths into cumulative yard starts and
 * selects the intro set. SetLevel picks the array for a game type, and Reset must follow it to
 * start at level 0 with fresh timers and a new power-up order. While Active and the player is not
 * stuck, Update counts down separate timers and draws free instances from CharManager. It moves up
 * a level when the pitch offset in yards reaches the next level's start.
 */
using UnityEngine;

namespace SuperZombie
{
	public class SpawnManager : MonoBehaviour {

		[System.Serializable]
		public class LevelData
		{
			[System.NonSerialized]
			public float AbsoluteYardPosition;
			/// <summary>
			/// These are cumulative thresholds checked in order against one roll from 0 to 100, so
			/// each must be at least the one before. With the defaults, a roll of 50 is past 45 but
			/// under 60 and gives ZombieHand.
			/// </summary>
			[Header("Spawning Settings (0-100)")]
			public float SlowZombieChance = 15;
			public float MarchingBandChance = 30;
			public float LawnmowerChance = 45;
			public float ZombieHandChance = 60;
			public float MascotBomberChance = 75;
			public float FastZombieChance = 90;
			public float BigZomebieChance = 100;

			[Header("Level length ( Yards )")]
			public float YardsToNextLevel = 1000;

			[Header("Spawning Delay ( secs )")]
			public float SpawnDelay = 1f;

			[Header("Hazard Delay ( secs )")]
			public bool SpawnHazards;
			public float HazardDelay = 4f;

			[Header("PowerUp Spawning ( secs )")]
			public bool SpawnPowerUps;
			public float PowerUpDelayMin = 2f;
			public float PowerUpDelayMax = 8f;

			[Header("CheerLeader Spawning ( secs )")]
			public bool SpawnCheerLeaders;
			public float CheerLeaderDelayMin = 5f;
			public float CheerLeaderDelayMax = 10f;
		}

		public LevelData[] ZombieZoneLevels;
		public LevelData[] RunningManLevels;
		public LevelData[] BabeMagnetLevels;
		public LevelData[] TotalCarnageLevels;
		public LevelData[] IntroLevels;
		public LevelData[] TestLevels;
		
		SuperZombieManager mZombieManager;
		PitchManager mPitchManager;
		CharManager mCharManager;
		
		bool mActive;
		float mCheerLeaderTimer;
		float mPowerUpTimer;
		float mSpawnTimer;
		float mHazardTimer;
		int mLevel;
		LevelData mCurrentLevel;
		Player mPlayer;
		int mPowerUpIndex;
		PowerUpType[] mPowerUpList = new PowerUpType[7];
		GameType mGameType;
		Vector3 mLastCheerLeaderPosition;
		Vector3 mLastLandminePosition;
		LevelData[] mLevels;

		CharacterObject[] mBandCreation = new CharacterObject[6];

		public bool Active { get { return mActive;} set { mActive = value;} }
		public Vector3 LastCheerLeaderPosition { get { return mLastCheerLeaderPosition; } }
		public Vector3 LastLandminePosition { get {return mLastLandminePosition; } }
		
		/// <summary>
		/// The shuffle draws from this list in order. A normal run uses the first six entries, and
		/// BabeMagnet also takes the seventh, a second MeatShield.
		/// </summary>
		PowerUpType[] puList = { PowerUpType.MeatShield,PowerUpType.ChainSaw, PowerUpType.Charge, 
			PowerUpType.Detonator, PowerUpType.MachineGun, PowerUpType.Pheromone, PowerUpType.MeatShield};

		/// <summary>
		/// GetComponent finds these managers only on this same object. ThePlayer is read here, so
		/// it must already be set on SuperZombieManager.
		/// </summary>
		void Awake()
		{
			mActive = false;
			mPitchManager = GetComponent<PitchManager>();
			mCharManager = GetComponent<CharManager>();
			mZombieManager = GetComponent<SuperZombieManager>();
			mPlayer = mZombieManager.ThePlayer;
			CalculateLevelAbs(ZombieZoneLevels);
			CalculateLevelAbs(RunningManLevels);
			CalculateLevelAbs(BabeMagnetLevels);
			CalculateLevelAbs(TotalCarnageLevels);
			CalculateLevelAbs(IntroLevels);
			CalculateLevelAbs(TestLevels);
			SetLevel(GameType.Intro);
		}

		/// <summary>
		/// For example, lengths 1000, 500 and 800 give starts of 0, 1000 and 1500. The last level's
		/// length never serves as a boundary.
		/// </summary>
		void CalculateLevelAbs(LevelData[] Levels)
		{
			float lastYards = 0;
			for (int i=0;i<Levels.Length;i++)
			{
				Levels[i].AbsoluteYardPosition = lastYards;
				lastYards += Levels[i].YardsToNextLevel;
			}
		}

		/// <summary>
		/// This only chooses the array; the level and timers change only when Reset runs. Any type
		/// without its own array, including Intro, uses IntroLevels.
		/// </summary>
		public void SetLevel(GameType gType)
		{
			mGameType = gType;
			if (gType == GameType.ZombieZone)
				mLevels = ZombieZoneLevels;
			else if (gType == GameType.RunningMan)
				mLevels = RunningManLevels;
			else if (gType == GameType.BabeMagnet)
				mLevels = BabeMagnetLevels;
			else if (gType == GameType.TotalCarnage)
				mLevels = TotalCarnageLevels;
			else
				mLevels = IntroLevels;
			CheerLeader.BabeMagnetPositionY = 0f;
		}

		public void Reset()
		{
			mActive = false;
			mLevel = 0;
			// Throws if the chosen array is empty.
			mCurrentLevel = mLevels[mLevel];
			mHazardTimer = mCurrentLevel.HazardDelay;
			mSpawnTimer = mCurrentLevel.SpawnDelay;
			mPowerUpTimer = Random.Range(mCurrentLevel.PowerUpDelayMin, mCurrentLevel.PowerUpDelayMax);
			mCheerLeaderTimer = Random.Range(mCurrentLevel.CheerLeaderDelayMin, mCurrentLevel.CheerLeaderDelayMax);
			SetPowerUpList();
			mLastLandminePosition = Vector3.zero;
			mLastCheerLeaderPosition = Vector3.zero;
		}

		void Update()
		{
			if (mActive)
			{
				if (!mPlayer.Stuck)
				{
					// Spawn Zombies
					mSpawnTimer -= Time.deltaTime;
					if (mSpawnTimer < 0)
					{
						// During GameOver, spawns come every second whatever the level's delay is.
						if (mZombieManager.State == GameState.GameOver)
							mSpawnTimer = 1f;
						else
							mSpawnTimer = mCurrentLevel.SpawnDelay;

						CharType lType = CharType.ZombieHand;

						float rnd = Random.Range(0f,100f);
						if (rnd < mCurrentLevel.SlowZombieChance)
							lType = CharType.SlowZombie;
						else if (rnd < mCurrentLevel.MarchingBandChance)
							lType = CharType.MarchingBand0;
						else if (rnd < mCurrentLevel.LawnmowerChance)
							lType = CharType.LawnmowerZombie;
						else if (rnd < mCurrentLevel.ZombieHandChance)
							lType = CharType.ZombieHand;
						else if (rnd < mCurrentLevel.MascotBomberChance)
							lType = CharType.MascotBomber;
						else if (rnd < mCurrentLevel.FastZombieChance)
							lType = CharType.FastZombie;
						else if (rnd < mCurrentLevel.BigZomebieChance)
							lType = CharType.BigZombie;

						if (lType == CharType.MarchingBand0)
						{
							int mc = 0;
							// A band uses marching band types 4 down to 0; only those with a free
							// instance are taken, so a band may be short or empty.
							for (int i=(int)CharType.MarchingBand4;i>=(int)CharType.MarchingBand0;i--)
							{
								CharType clType = (CharType)i;
								if (mCharManager.HasFree(clType))
								{
									mBandCreation[mc] = mCharManager.GetFree(clType);
									mBandCreation[mc].Reset();
									mc++;
								}
							}
							
							// The band starts at the screen edge beyond the current pitch offset,
							// at a whole-number height from -166 to 225.
							Vector3 setPos = new Vector3(SuperZombieManager.instance.PitchMan.Offset + SuperZombieManager.ScreenEdge,Random.Range(-166, 226),0f);
							// Instant Progression !!!
							for (int i=mc - 1;i>-1;i--)
							{
								mBandCreation[i].Position = setPos;
								setPos.y -= 32f;
								setPos.x += 40f;
							}
						}
						else if (mCharManager.HasFree(lType))
						{
							CharacterObject zombie = mCharManager.GetFree(lType);
							zombie.Reset();
							if (lType == CharType.ZombieHand)
							{
								// A hand that lands within 50 of a cheerleader or power-up is
								// removed at once, and the spawn timer is left unchanged.
								if (mCharManager.NearTo(CharType.CheerLeader,zombie.Position,50f) ||
								    mCharManager.NearTo(CharType.PowerUp,zombie.Position,50f))
								{
									zombie.Deactivate();
									print("Killed Off Hand");
								}
							}
						}
						else
						{
							// When no instance of the rolled type is free, the timer is zeroed, so
							// the next frame rolls again instead of waiting a full delay.
							mSpawnTimer = 0f;
						}
					}
					
					// Check Level
					if (mLevel < mLevels.Length - 1)
					{
						// Yards are the pitch offset divided by 20, so an offset of 20000 reaches
						// a level starting at 1000. At most one level advances per frame.
						float curYards = mPitchManager.Offset / 20f;
						if (curYards >= mLevels[mLevel + 1].AbsoluteYardPosition)
						{
							mLevel++;
							mCurrentLevel = mLevels[mLevel];
						}
						
					}
					
					// Animate Landmines
					if (mCurrentLevel.SpawnHazards)
					{
						mHazardTimer -= Time.deltaTime;
						if (mHazardTimer < 0f)
						{
							mHazardTimer = mCurrentLevel.HazardDelay;
							if (mCharManager.HasFree(CharType.Landmine))
							{
								CharacterObject mine = mCharManager.GetFree(CharType.Landmine);
								mine.Reset();
								if (mCharManager.NearTo(CharType.CheerLeader,mine.Position,50f) || mCharManager.NearTo(CharType.PowerUp,mine.Position,50f))
								{
									mine.Deactivate();
									// A rejected mine is retried after half the usual hazard
									// delay.
									mHazardTimer = mCurrentLevel.HazardDelay / 2f;
									print("Killed Off Landmine");
								}
							}
						}
					}

					// Only spawn when no power up is held and no pickup or referee is out
					bool Spawn = true;
					// In TotalCarnage this check is skipped, so power-up rolls continue while a
					// referee is out or a power-up is held.
					if (mZombieManager.TypeOfGame != GameType.TotalCarnage)
					{
						if (mPlayer.HasAnyPowerUp() || !mCharManager.AllFree(CharType.PowerUp) || !mCharManager.AllFree(CharType.Referee))
							Spawn = false;
					}

					// Animate PowerUps
					if (mCurrentLevel.SpawnPowerUps && Spawn)
					{
						mPowerUpTimer -= Time.deltaTime;
						if (mPowerUpTimer < 0f)
						{
							mPowerUpTimer = Random.Range(mCurrentLevel.PowerUpDelayMin, mCurrentLevel.PowerUpDelayMax);
							// After 6 entries (7 in BabeMagnet) the list is reshuffled, so every
							// listed type comes up once per pass.
							int pUpNum = 6;
							if (mZombieManager.TypeOfGame == GameType.BabeMagnet)
								pUpNum = 7;
							PowerUpType pUp = mPowerUpList[mPowerUpIndex];
							if (++mPowerUpIndex >= pUpNum)
								SetPowerUpList();
							// TotalCarnage still steps through the shuffled list, but it always
							// spawns a referee.
							if (mZombieManager.TypeOfGame == GameType.TotalCarnage)
								pUp = PowerUpType.MeatShield;
							if (pUp == PowerUpType.MeatShield)
							{
								// A MeatShield roll appears as a referee, not a PowerUp object.
								// Nothing spawns if no referee is free.
								if (mCharManager.HasFree(CharType.Referee))
								{
									CharacterObject referee = mCharManager.GetFree(CharType.Referee);
									referee.Reset();
								}
							}
							else if (mCharManager.HasFree(CharType.PowerUp))
							{
								CharacterObject powerup = mCharManager.GetFree(CharType.PowerUp);
								PowerUp pu = powerup.GetComponent<PowerUp>();
								pu.SetType(pUp);
								// Landmines and zombie hands within 50 of the new pickup are
								// removed.
								mCharManager.KillOffInRange(CharType.Landmine, pu.Position,50);
								mCharManager.KillOffInRange(CharType.ZombieHand, pu.Position,50);
							}
						}
					}
					
					// Animate CheerLeaders
					if (mCurrentLevel.SpawnCheerLeaders)
					{
						mCheerLeaderTimer -= Time.deltaTime;
						// Run Only When cheerleader is free
						if (mCheerLeaderTimer < 0f && mCharManager.HasFree(CharType.CheerLeader))
						{
							CharacterObject cheer = mCharManager.GetFree(CharType.CheerLeader);
							cheer.Reset();
							mLastCheerLeaderPosition = cheer.Position;
							mCheerLeaderTimer = Random.Range(mCurrentLevel.CheerLeaderDelayMin, mCurrentLevel.CheerLeaderDelayMax);
							mCharManager.KillOffInRange(CharType.Landmine, cheer.Position,50);
							mCharManager.KillOffInRange(CharType.ZombieHand, cheer.Position,50);
						}
					}
				}
			}
		}

		/// <summary>
		/// Turns a free pickup into a Detonator at the given point, one unit lower in y. Nothing
		/// happens if no pickup is free.
		/// </summary>
		public void CreateDetonatorAt(Vector3 vPos)
		{
			if (mCharManager.HasFree(CharType.PowerUp))
			{
				CharacterObject powerup = mCharManager.GetFree(CharType.PowerUp);
				PowerUp pu = powerup.GetComponent<PowerUp>();
				pu.SetType(PowerUpType.Detonator);
				vPos.y -= 1;
				pu.Position = vPos;
			}
		}

		public void CreateRefereeAt(Vector3 vPos)
		{
			if (mCharManager.HasFree(CharType.Referee))
			{
				// RefDropped is true only around Reset, which makes Referee.Reset skip its entry
				// sound.
				SuperZombieManager.instance.RefDropped = true;
				CharacterObject c = mCharManager.GetFree(CharType.Referee);
				c.Reset();
				c.SpeedX = 0f;
				vPos.x += 75f;
				c.Position = vPos;
				c.CollisionChecks = false;
				// The cast requires the Referee pool to hold Referee objects. The dropped referee
				// stays still, has collisions off and shows its death animation.
				Referee r = (Referee)c;
				r.SetDeath();
				SuperZombieManager.instance.RefDropped = false;
			}
		}
		
		/// <summary>
		/// Sets the first 6 slots (7 in BabeMagnet) to None. Each puList entry then goes to a
		/// random slot, stepping forward with wrap-around past filled ones. For example, with slots
		/// 2 and 3 taken, a roll of 2 lands in slot 4.
		/// </summary>
		void SetPowerUpList()
		{
			// 6 in most runs
			int pl = 6;
			if (mZombieManager.TypeOfGame == GameType.BabeMagnet)
				pl = 7;

			for (int d=0;d<pl;d++)
				mPowerUpList[d] = PowerUpType.None;

			for (int i=0;i<pl;i++)
			{
				int sloc = UnityEngine.Random.Range(0,pl);
				while (mPowerUpList[sloc] != PowerUpType.None)
				{
					if (++sloc >= pl)
						sloc = 0;
				}
				mPowerUpList[sloc] = puList[i];
			}
			
			mPowerUpIndex = 0;
		}

	}

}
