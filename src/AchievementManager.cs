/*
 * Tracks per-run gameplay counters, turns them into one-time achievements, and keeps personal
 * bests for four game modes. Gameplay code raises the counters through the properties or the event
 * methods (CollectCheerleader, ZombieKilledWithMeatShield, the killed and grabbed checks), and
 * CheckAchievements sends control to the threshold checks for the current mode. Every unlock goes
 * through UnlockAchievement, which saves it in PlayerPrefs, reports it to GameCenterManager and
 * queues its name so Update can show one toast at a time. Reset clears the run counters and the
 * toast queue but keeps the unlock flags and personal bests. CheckPB records a finished run, and
 * SetPB redraws the best-score labels.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SuperZombie
{
    public class AchievementManager : MonoBehaviour
    {
        /// <summary>
        /// The ordinal of each member indexes both mAchievements and Achievements, and its name is
        /// the PlayerPrefs key, the localization key and part of the external ID. Renaming a member
        /// therefore loses its saved unlock, and reordering members breaks the mapping to the
        /// inspector-assigned Achievements array.
        /// </summary>
        public enum AchievementList
        {
            MVP, LawnmowerMan, BiggerBrains, Exploderize, Mericful, MonsterMouth, TheRipper, OneTrackMind, ExStinkTion, GraveGroper, // 10 -> 0,1,2,3,4,5,6,7,8,9
            TheRunningMan, Gunishment, DeadWeight, Juggernaught, Melophobic, HandyMan, RunningWild, DoomsdayDash, BrainPicker, LawnmoweredMan, // 20 -> 10,11,12,13,14,15,16,17,18,19
            BabeMagnet, Misogynist, MenageATrois, Aphrodisiac, TurboLover, ManicLandMiner, KillerVibrator, SlowDeath, DrumRollPlease, ManTackle, //30 -> 20,21,22,23,24,25,26,27,28,29
            PrimeTime, DeathToTheRef, MillionDollarMan, BomberMan, TotalCopOut, MascotMassacre, HalfTimeShow, BloodBathBlondes, Humanitarian, RapidFire, //40 -> 30,31,32,33,34,35,36,37,38,39
            /// <summary>
            /// Not an achievement: its value equals the member count (40), and it sizes the flag
            /// array and bounds the loops.
            /// </summary>
            Max
        };
        /// <summary>
        /// Set in Awake to the instance that woke last; other classes reach the manager through it.
        /// </summary>
        public static AchievementManager instance;
        /// <summary>
        /// Toast label animated by Update. It must be assigned, because Reset writes to it during
        /// Awake.
        /// </summary>
        [SerializeField]
        UILabel AchievementLabel;
        /// <summary>
        /// Inspector array of achievement widgets, indexed by AchievementList ordinal. It needs at
        /// least Max entries, or CheckExistingAchievements and UnlockAchievement index past its
        /// end.
        /// </summary>
        public Achievement[] Achievements;
        SuperZombieManager mZombieManager;
        Player mPlayer;
        PitchManager mPitchManager;
        /// <summary>
        /// Unlock flags by ordinal, set by CheckExistingAchievements and UnlockAchievement. Reset
        /// never clears them, so an unlock holds for the rest of the session.
        /// </summary>
        bool[] mAchievements = new bool[(int)AchievementList.Max];
        /// <summary>
        /// First-in, first-out queue of achievement names waiting to be shown; Update takes the
        /// head each time the previous toast finishes.
        /// </summary>
        List<string> mAchieveList = new List<string>();
        int mCheerleadersCollected = 0;
        int mRefereesCollected = 0;
        int mLawnmowerZombiesKilled = 0;
        int mBigZombiesKilled = 0;
        int mFastZombiesKilled = 0;
        int mMascotBombersKilled = 0;
        int mSlowZombiesKilled = 0;
        int mZombieHandsKilled = 0;
        int mZombieKilledByDetonator = 0;
        int mZombieKilledByChainsaw = 0;
        int mZombieKilledByMachineGun = 0;
        int mZombieKilledByCharging = 0;
        int mMarchingBandKilled = 0;
        int mEscapedHand = 0;
        int mFastZombieKilledByChainsaw = 0;
        /// <summary>
        /// Yards value at the latest cheerleader pickup, read by the Misogynist check.
        /// </summary>
        int mCheerLeaderCollectionAt = 0;
        int mCheerLeaderCollectedWithReferee = 0;
        int mCheerLeaderCollectedWithPheromone = 0;
        int mCheerLeaderCollectedWithCharge = 0;
        int mCheerLeaderCollectedWithChainsaw = 0;
        int mSlowZombieKilledWithRefereeCount = 0;
        /// <summary>
        /// Copy of mRefereesCollected taken at the latest cheerleader pickup, so ManTackle counts
        /// only the referees gathered since then.
        /// </summary>
        int mCheerleaderCollectedAtRefCount = 0;
        int mRefereeDeaths = 0;
        int mDetonations = 0;
        int mCheerleaderMachineGunDeath = 0;
        int mCheerleaderDeaths = 0;
        /// <summary>
        /// Seconds left on the current toast. It starts at 4, and Update reads it as fade-in, hold
        /// and fade-out phases.
        /// </summary>
        float mShowTimer = 0;
        /// <summary>
        /// Personal bests for the four modes. Awake loads them and only CheckPB raises them; Reset
        /// leaves them unchanged.
        /// </summary>
        int mZzPB = 0;
        int mRmPB = 0;
        int mBmPB = 0;
        int mTcPB = 0;

        public int CheerleadersCollected { get { return mCheerleadersCollected; } set { mCheerleadersCollected = value; } }
        public int RefereesCollected { get { return mRefereesCollected; } set { mRefereesCollected = value; } }
        public int LawnmowerZombiesKilled { get { return mLawnmowerZombiesKilled; } set { mLawnmowerZombiesKilled = value; } }
        public int BigZombiesKilled { get { return mBigZombiesKilled; } set { mBigZombiesKilled = value; } }
        public int FastZombiesKilled { get { return mFastZombiesKilled; } set { mFastZombiesKilled = value; } }
        public int MascotBombersKilled { get { return mMascotBombersKilled; } set { mMascotBombersKilled = value; } }
        public int SlowZombiesKilled { get { return mSlowZombiesKilled; } set { mSlowZombiesKilled = value; } }
        public int ZombieHandsKilled { get { return mZombieHandsKilled; } set { mZombieHandsKilled = value; } }
        public int ZombieKilledByDetonator { get { return mZombieKilledByDetonator; } set { mZombieKilledByDetonator = value; } }
        public int ZombieKilledByChainsaw { get { return mZombieKilledByChainsaw; } set { mZombieKilledByChainsaw = value; } }
        public int ZombieKilledByMachineGun { get { return mZombieKilledByMachineGun; } set { mZombieKilledByMachineGun = value; } }
        public int ZombieKilledByCharging { get { return mZombieKilledByCharging; } set { mZombieKilledByCharging = value; } }
        public int MarchingBandKilled { get { return mMarchingBandKilled; } set { mMarchingBandKilled = value; } }
        public int EscapedHand { get { return mEscapedHand; } set { mEscapedHand = value; } }
        public int FastZombieKilledByChainsaw { get { return mFastZombieKilledByChainsaw; } set { mFastZombieKilledByChainsaw = value; } }
        /// <summary>
        /// Write-only; read only by CheckBabeMagnet.
        /// </summary>
        public int SlowZombieKilledWithRefereeCount { set { mSlowZombieKilledWithRefereeCount = value; } }
        public int RefereeDeaths { get { return mRefereeDeaths; } set { mRefereeDeaths = value; } }
        public int Detonations { get { return mDetonations; } set { mDetonations = value; } }
        public int CheerleaderMachineGunDeath { get { return mCheerleaderMachineGunDeath; } set { mCheerleaderMachineGunDeath = value; } }
        public int CheerleaderDeaths { get { return mCheerleaderDeaths; } set { mCheerleaderDeaths = value; } }

        //=========================================================================================
        // MonoBehaviour Methods
        //=========================================================================================

        void Awake ()
        {
            // Both managers come from the same GameObject, so a SuperZombieManager must sit beside
            // this component and already expose ThePlayer when this Awake runs.
            instance = this;
            mZombieManager = GetComponent<SuperZombieManager>();
            mPitchManager = GetComponent<PitchManager>();
            mPlayer = mZombieManager.ThePlayer;
            // Each best stays 0 when its key has never been saved.
            mZzPB = 0;
            if (PlayerPrefs.HasKey ("ZZPB"))
                mZzPB = PlayerPrefs.GetInt ("ZZPB");
            mRmPB = 0;
            if (PlayerPrefs.HasKey ("RMPB"))
                mRmPB = PlayerPrefs.GetInt ("RMPB");
            mBmPB = 0;
            if (PlayerPrefs.HasKey ("BMPB"))
                mBmPB = PlayerPrefs.GetInt ("BMPB");
            mTcPB = 0;
            if (PlayerPrefs.HasKey ("TCPB"))
                mTcPB = PlayerPrefs.GetInt ("TCPB");
            // Reset also fills the personal-best labels through SetPB, so the bests have to be
            // loaded before this call.
            Reset();
        }

        // Marks the achievements already saved in PlayerPrefs as done.
        public void CheckExistingAchievements()
        {
            // The presence of a key alone counts as unlocked; its stored value is not read. For
            // example, a saved key named MVP marks index 0 as done and flags its widget.
            for (int i = 0; i < (int)AchievementList.Max; i++)
            {
                if (PlayerPrefs.HasKey(((AchievementList)i).ToString()))
                {
                    Achievement ach = Achievements[i];
                    ach.MarkDone(true);
                    mAchievements[i] = true;
                }
            }
        }

        //=========================================================================================
        // Public Methods
        //=========================================================================================
        public void Reset()
        {
            // Zeroes every per-run counter. The flags in mAchievements survive, so the
            // already-unlocked guards keep working across runs.
            mCheerleadersCollected = 0;
            mRefereesCollected = 0;
            mLawnmowerZombiesKilled = 0;
            mBigZombiesKilled = 0;
            mFastZombiesKilled = 0;
            mMascotBombersKilled = 0;
            mSlowZombiesKilled = 0;
            mZombieHandsKilled = 0;
            mZombieKilledByDetonator = 0;
            mZombieKilledByChainsaw = 0;
            mZombieKilledByMachineGun = 0;
            mZombieKilledByCharging = 0;
            mMarchingBandKilled = 0;
            mEscapedHand = 0;
            mFastZombieKilledByChainsaw = 0;
            mCheerLeaderCollectionAt = 0;
            mCheerLeaderCollectedWithReferee = 0;
            mCheerLeaderCollectedWithCharge = 0;
            mCheerLeaderCollectedWithPheromone = 0;
            mCheerLeaderCollectedWithChainsaw = 0;
            mSlowZombieKilledWithRefereeCount = 0;
            mCheerleaderCollectedAtRefCount = 0;
            mRefereeDeaths = 0;
            mDetonations = 0;
            mCheerleaderMachineGunDeath = 0;
            mCheerleaderDeaths = 0;
            mShowTimer = 0;
            // Drops the toasts still waiting and hides the label. A toast in the middle of its
            // animation is cut off as well, because mShowTimer is zeroed too.
            mAchieveList.Clear();
            AchievementLabel.text = string.Empty;
            AchievementLabel.alpha = 0;
            SetPB();
        }

        void Update()
        {
            // A toast runs for 4 seconds: above 3 it fades in, from 3 down to 1 it holds, and
            // below 1 it fades out. The label slides between y -660 at alpha 0 and y -498 at alpha
            // 1.
            if (mShowTimer > 0)
            {
                mShowTimer -= Time.deltaTime;
                if (mShowTimer < 1)
                {
                    // The fade-out uses the remaining time directly, so with 0.25 seconds left the
                    // alpha is 0.25 and y is -619.5.
                    AchievementLabel.alpha = mShowTimer;
                    Vector3 v = AchievementLabel.transform.localPosition;
                    v.y = Mathf.Lerp(-660, -498, AchievementLabel.alpha);
                    AchievementLabel.transform.localPosition = v;
                }
                else if (mShowTimer > 3f)
                {
                    // Fade-in: at mShowTimer 3.5 the alpha is 1 - 0.5 = 0.5, which puts y halfway,
                    // at -579.
                    AchievementLabel.alpha = 1f - (mShowTimer - 3f);
                    Vector3 v = AchievementLabel.transform.localPosition;
                    v.y = Mathf.Lerp(-660, -498, AchievementLabel.alpha);
                    AchievementLabel.transform.localPosition = v;
                }
            }
            else
            {
                // The next queued name starts only after the previous toast has run out, so
                // several unlocks in one frame appear one after another, 4 seconds apart.
                if (mAchieveList.Count > 0)
                {
                    // The queued enum name serves as the localization key.
                    AchievementLabel.text = Localization.Get(mAchieveList[0]);
                    mAchieveList.RemoveAt(0);
                    mShowTimer = 4;
                }
            }
        }


        // For Babe Magnet achievements
        public void CollectCheerleader()
        {
            // Called for each cheerleader pickup. Besides the total, it updates the bookkeeping
            // that the Babe Magnet checks read.
            mCheerleadersCollected += 1;
            // update Babe Magnet related achievements
            mCheerLeaderCollectionAt = mZombieManager.Yards;
            // Each active power-up is tested separately, so one pickup made with both MeatShield
            // and Charge active raises two counters.
            if (mPlayer.HasPowerUp(PowerUpType.MeatShield))
                mCheerLeaderCollectedWithReferee++;
            if (mPlayer.HasPowerUp(PowerUpType.Charge))
                mCheerLeaderCollectedWithCharge++;
            if (mPlayer.HasPowerUp(PowerUpType.Pheromone))
                mCheerLeaderCollectedWithPheromone++;
            if (mPlayer.HasPowerUp(PowerUpType.ChainSaw))
                mCheerLeaderCollectedWithChainsaw++;
            // Taking the copy here restarts the ManTackle count at every pickup.
            mCheerleaderCollectedAtRefCount = mRefereesCollected;
        }

        public void CheckAchievements()
        {
            // Any game type other than the first three, including TotalCarnage, takes the last
            // branch.
            if (mZombieManager.TypeOfGame == GameType.ZombieZone)
                CheckZombieZone();
            else if (mZombieManager.TypeOfGame == GameType.RunningMan)
                CheckRunningMan();
            else if (mZombieManager.TypeOfGame == GameType.BabeMagnet)
                CheckBabeMagnet();
            else
                CheckTotalCarnage();
        }

        void UnlockAchievement(AchievementList ach)
        {
            // The flag guard makes each achievement unlock only once; later calls for the same
            // member do nothing, even within the same frame.
            if (mAchievements[((int)ach)] == false)
            { 
                mAchievements[((int)ach)] = true;
                print("Unlock Achievement : " + ach.ToString());
                // Saved right away, with value 1 and an explicit Save. CheckExistingAchievements
                // only tests that this key exists.
                PlayerPrefs.SetInt(ach.ToString(), 1);
                PlayerPrefs.Save();
                mAchieveList.Add(ach.ToString());
                Achievement a = Achievements[((int)ach)];
                a.MarkDone(true);
                // The external ID is built from the name; for example, MVP gives AchMVPID.
                GameCenterManager.instance.DoAchievement("Ach" + ach.ToString() + "ID");
                // Passing false means the jingle is skipped rather than interrupting a line the
                // announcer is already speaking.
                SuperZombieManager.instance.TheAnnouncer.Play(AnnouncerClips.announcerStadiumAchievementUnlocked, false);
            }
        }

        /// <summary>
        /// Threshold checks for Zombie Zone, each skipped once unlocked. The kill counts are per
        /// run because Reset zeroes them, while MVP reads the manager's score.
        /// </summary>
        void CheckZombieZone()
        {
            // needs 200,000 points
            if (!mAchievements[(int)AchievementList.MVP])
            {
                if (mZombieManager.Score >= 200000)
                    UnlockAchievement(AchievementList.MVP);
            }
            // needs 5 or more lawnmower zombies killed
            if (!mAchievements[(int)AchievementList.LawnmowerMan])
            {
                if (this.mLawnmowerZombiesKilled >= 5)
                    UnlockAchievement(AchievementList.LawnmowerMan);
            }
            // for killing atleast 5 Big zombies
            if (!mAchievements[(int)AchievementList.BiggerBrains])
            {
                if (this.mBigZombiesKilled >= 5)
                    UnlockAchievement(AchievementList.BiggerBrains);
            }
            // requires 30 zombies killed due to Detonator in single run.
            if (!mAchievements[(int)AchievementList.Exploderize])
            {
                if (this.mZombieKilledByDetonator >= 30)
                    UnlockAchievement(AchievementList.Exploderize);
            }
            // requires 15 zombies killed due to Chainsaw in Zombie Zone
            if (!mAchievements[(int)AchievementList.TheRipper])
            {
                if (mZombieKilledByChainsaw >= 15)
                    UnlockAchievement(AchievementList.TheRipper);
            }
            // need that at least 20 cheerleaders are collected in ZZ
            if (!mAchievements[(int)AchievementList.OneTrackMind])
            {
                if (mCheerleadersCollected >= 20)
                    UnlockAchievement(AchievementList.OneTrackMind);
            }
        }

        // One shot achievement checked when grabbed by a hand
        public void GrabbedByHandAchievementChecks(int shieldCount)
        {
            // achi : requires the shield power to be active with a shield count of 1 when caught by a hand
            if (!mAchievements[(int)AchievementList.Mericful])          // 4
            {
                // Only a shield with exactly one charge left qualifies; a count of 0 or 2 does
                // nothing.
                if (mPlayer.HasPowerUp(PowerUpType.MeatShield) && shieldCount == 1)
                    UnlockAchievement(AchievementList.Mericful);
            }
        }

        // common for Zombie-Zone, RunningMan and BabeMagnet
        public void KilledByZombieAchievementChecks(CharType charType)
        {
            // Modes Zombie Zone
            if (mZombieManager.TypeOfGame == GameType.ZombieZone)
            {
                // achi (needs to be killed by a big zombie while the shield is active)
                if (charType == CharType.BigZombie && !mAchievements[(int)AchievementList.MonsterMouth])
                {
                    // The check sees whichever power-ups are active at the moment this method is
                    // called.
                    if (mPlayer.HasPowerUp(PowerUpType.MeatShield) == true)
                        UnlockAchievement(AchievementList.MonsterMouth);
                }
                // achi : Needs tackle by Mascot with Pheromone
                if (charType == CharType.MascotBomber && !mAchievements[(int)AchievementList.ExStinkTion]) 
                {
                    if (mPlayer.HasPowerUp(PowerUpType.Pheromone))
                        UnlockAchievement(AchievementList.ExStinkTion);
                }
                // achi : requires the player to be stuck when killed
                if (!mAchievements[(int)AchievementList.GraveGroper])
                {
                    // Unlike the two checks above, this one ignores charType: any death while
                    // Stuck qualifies.
                    if (mPlayer.Stuck == true)
                        UnlockAchievement(AchievementList.GraveGroper);
                }
            }
            // Modes Running Man
            else if (mZombieManager.TypeOfGame == GameType.RunningMan)
            {
                // achi: requires to get tackled by mascot while enjoying the shield
                if (charType == CharType.MascotBomber && !mAchievements[(int)AchievementList.RunningWild])  // 16
                {
                    if (mPlayer.HasPowerUp(PowerUpType.MeatShield))
                        UnlockAchievement(AchievementList.RunningWild);
                }
                // achi: requires to get killed by a slow zombie
                if (charType == CharType.SlowZombie && !mAchievements[(int)AchievementList.BrainPicker])         // 18
                {
                    // There is no power-up condition here: the first death to a slow zombie in
                    // Running Man is enough.
                    UnlockAchievement(AchievementList.BrainPicker);
                }
                // achi: requires to get killed by a lawnmower zombie
                if (charType == CharType.LawnmowerZombie && !mAchievements[(int)AchievementList.LawnmoweredMan])  // 19
                    UnlockAchievement(AchievementList.LawnmoweredMan);
            }
            // Modes Babe magnet
            else if (mZombieManager.TypeOfGame == GameType.BabeMagnet)
            {
                // achi : requires to get killed by a Landmine
                if (charType == CharType.Landmine && !mAchievements[(int)AchievementList.ManicLandMiner]) // 25
                    UnlockAchievement(AchievementList.ManicLandMiner);
                // achi : requires to get killed by a marching band member
                if (charType == CharType.MarchingBand3 && !mAchievements[(int)AchievementList.DrumRollPlease])      // 28
                    UnlockAchievement(AchievementList.DrumRollPlease);
            }
        }

        public void ZombieKilledWithMeatShield(CharType charType)
        {
            // Counts only slow zombies killed while MeatShield is active; other types and
            // unshielded kills are ignored. This counter feeds the SlowDeath threshold of 5.
            if (mPlayer.HasPowerUp (PowerUpType.MeatShield) && charType == CharType.SlowZombie)
                mSlowZombieKilledWithRefereeCount++;
        }

        // Running Man achievements =============================================
        void CheckRunningMan()
        {
            // achi : Requires to run for atleast 1500 yards
            if (!mAchievements[(int)AchievementList.TheRunningMan]) // 10
            {
                // Yards is the manager's run distance; 1500 or more unlocks.
                if (mZombieManager.Yards >= 1500)
                    UnlockAchievement(AchievementList.TheRunningMan);
            }
            // achi : requires to kill 50 zombies with machine-gun power
            if (!mAchievements[(int)AchievementList.Gunishment])    // 11
            {
                if (mZombieKilledByMachineGun >= 50)
                    UnlockAchievement(AchievementList.Gunishment);
            }
            // achi : requires a run from 1,000 yards from the pickup.
            if (mPlayer.HasPowerUp(PowerUpType.MeatShield))
            {
                // The shield must still be active when the check runs. With a pickup at 300 yards,
                // the run must reach 1300 yards.
                if (!mAchievements[(int)AchievementList.DeadWeight])   // 12
                {
                    if ((mZombieManager.Yards - mPlayer.YardsAtRefPickUp) >= 1000)
                        UnlockAchievement(AchievementList.DeadWeight);
                }
            }
            // achi : requires atleast 10 kills due to Charge.
            if (!mAchievements[(int)AchievementList.Juggernaught])  // 13
            {
                if (mZombieKilledByCharging >= 10)
                    UnlockAchievement(AchievementList.Juggernaught);
            }
            // achi : requires a kill of 40 marchingbands
            if (!mAchievements[(int)AchievementList.Melophobic])    // 14
            {
                if (mMarchingBandKilled >= 40)
                    UnlockAchievement(AchievementList.Melophobic);
            }
            // Escape-hand
            // achi : requires 5 hand escapes
            if (!mAchievements[(int)AchievementList.HandyMan])  // 15
            {
                if (mEscapedHand >= 5)
                    UnlockAchievement(AchievementList.HandyMan);
            }
            // achi : Requires 5 fast-zombie kill due to Chainsaw in a single run
            if (!mAchievements[(int)AchievementList.DoomsdayDash])  // 17
            {
                if (mFastZombieKilledByChainsaw >= 5)
                    UnlockAchievement(AchievementList.DoomsdayDash);
            }
        }


        // Babe Magnet achievements
        void CheckBabeMagnet()
        {
            // achi : requires collect 69 cheerleaders
            if (!mAchievements[(int)AchievementList.BabeMagnet])    // 20
            {
                if (mCheerleadersCollected >= 69)
                    UnlockAchievement(AchievementList.BabeMagnet);
            }
            // achi : requires to travel 1000 yards after last cheerleader collection
            if (!mAchievements[(int)AchievementList.Misogynist])    // 21
            {
                // mCheerLeaderCollectionAt is 0 until the first pickup, so a run with no
                // cheerleader unlocks this at 1000 yards. After a pickup at 450 yards, the run
                // needs 1450.
                if (mZombieManager.Yards - mCheerLeaderCollectionAt >= 1000)
                    UnlockAchievement(AchievementList.Misogynist);
            }
            // achi : requires a collection of 20 cheerleaders while the shield is active
            if (!mAchievements[(int)AchievementList.MenageATrois])  // 22
            {
                if (mCheerLeaderCollectedWithReferee >= 20)
                    UnlockAchievement(AchievementList.MenageATrois);
            }
            // achi : requires a collection of 10 cheerleaders while pheromone power was active
            if (!mAchievements[(int)AchievementList.Aphrodisiac])       // 23
            {
                if (mCheerLeaderCollectedWithPheromone >= 10)
                    UnlockAchievement(AchievementList.Aphrodisiac);
            }
            // achi : requires atleast 10 cheerleader collects while being charged
            if (!mAchievements[(int)AchievementList.TurboLover]) // 24
            {
                if (mCheerLeaderCollectedWithCharge >= 10)
                    UnlockAchievement(AchievementList.TurboLover);
            }
            // achi : requires collected 10 cheerleaders with chainsaw in possession
            if (!mAchievements[(int)AchievementList.KillerVibrator])    // 26
            {
                if (mCheerLeaderCollectedWithChainsaw >= 10)
                    UnlockAchievement(AchievementList.KillerVibrator);
            }
            // achi : requires killing 5 slow zombies with the help of the referee's shield
            if (!mAchievements[(int)AchievementList.SlowDeath])     // 27
            {
                // ZombieKilledWithMeatShield raises this counter, and the public setter can also
                // overwrite it.
                if (mSlowZombieKilledWithRefereeCount >= 5)
                    UnlockAchievement(AchievementList.SlowDeath);
            }
            // achi : requires you collect atleast 3 referees after a cheerleader collection
            if (!mAchievements[(int)AchievementList.ManTackle]) // 29
            {
                // Counts the referees gained since the latest cheerleader pickup: a stored count
                // of 2 and a total of 5 give 3, enough to unlock. With no pickup yet the stored
                // count is 0, so 3 referees in total are enough.
                if (mRefereesCollected - mCheerleaderCollectedAtRefCount >= 3)
                    UnlockAchievement(AchievementList.ManTackle);
            }

        }

        /// <summary>
        /// Total Carnage thresholds. KillStreak and Score come from the manager; the other values
        /// come from counters raised through the public properties.
        /// </summary>
        void CheckTotalCarnage()
        {
            if (!mAchievements[(int)AchievementList.PrimeTime]) // 30
            {
                if (mZombieManager.KillStreak >= 200)
                    UnlockAchievement(AchievementList.PrimeTime);
            }
            if (!mAchievements[(int)AchievementList.DeathToTheRef])     // 31
            {
                if (mRefereeDeaths >= 5)
                    UnlockAchievement(AchievementList.DeathToTheRef);
            }
            if (!mAchievements[(int)AchievementList.MillionDollarMan])  // 32
            {
                if (mZombieManager.Score >= 1000000)
                    UnlockAchievement(AchievementList.MillionDollarMan);
            }
            if (!mAchievements[(int)AchievementList.BomberMan])         // 33
            {
                if (mDetonations >= 10)
                    UnlockAchievement(AchievementList.BomberMan);
            }
            if (!mAchievements[(int)AchievementList.MascotMassacre])    // 35
            {
                if (mMascotBombersKilled >= 15)
                    UnlockAchievement(AchievementList.MascotMassacre);
            }
            if (!mAchievements[(int)AchievementList.BloodBathBlondes])       // 37
            {
                if (mCheerleaderMachineGunDeath >= 5)
                    UnlockAchievement(AchievementList.BloodBathBlondes);
            }
            if (!mAchievements[(int)AchievementList.RapidFire])      // 39
            {
                // 101 is the first value above 100. Any detonation in the run blocks this
                // achievement, since mDetonations returns to 0 only in Reset.
                if (mZombieManager.KillStreak >= 101 && mDetonations == 0) // more than 100 killed without detonation
                    UnlockAchievement(AchievementList.RapidFire);
            }
        }

        public void PlayerKilled()
        {
            // Death-time checks here apply only in Total Carnage; the other modes use
            // KilledByZombieAchievementChecks.
            if (mZombieManager.TypeOfGame == GameType.TotalCarnage)
            {
                if (!mAchievements[(int)AchievementList.TotalCopOut])
                {
                    // Dying before reaching 50 yards unlocks TotalCopOut.
                    if (mZombieManager.Yards < 50)
                        UnlockAchievement(AchievementList.TotalCopOut);
                }
                if (!mAchievements[(int)AchievementList.HalfTimeShow])
                {
                    // Dying while the timer is in the one-second window from 15 up to, but not
                    // including, 16 unlocks HalfTimeShow.
                    if (mZombieManager.TotalCarnageTimer >= 15f && mZombieManager.TotalCarnageTimer < 16)
                        UnlockAchievement(AchievementList.HalfTimeShow);
                }
            }
        }

        /// <summary>
        /// Does no game-type check of its own; the caller decides when a round counts as complete.
        /// Humanitarian needs zero mascot bombers killed and zero referee and cheerleader deaths.
        /// </summary>
        public void TotalCarnageComplete()
        {
            // 38
            if (!mAchievements[(int)AchievementList.Humanitarian])
            {
                if (mMascotBombersKilled == 0 && mRefereeDeaths == 0 && mCheerleaderDeaths == 0)
                    UnlockAchievement(AchievementList.Humanitarian);
            }
        }

        public void CheckPB ()
        {
			int s;
            // Each mode submits its own metric to its own leaderboard on every call, and updates
            // the PlayerPrefs best only when the best is beaten.
            if (mZombieManager.TypeOfGame == GameType.ZombieZone)
            {
                // Zombie Zone ranks score plus yards: 12000 points over 800 yards submit 12800.
                s = mZombieManager.Score + mZombieManager.Yards;
                GameCenterManager.instance.DoScore ("ZZLeaderBoard", s);
                if (s > mZzPB)
                {
                    mZzPB = s;
                    PlayerPrefs.SetInt ("ZZPB", mZzPB);
                }
            }
            else if (mZombieManager.TypeOfGame == GameType.RunningMan)
            {
                // Running Man ranks distance alone, and Babe Magnet ranks the cheerleader count.
                GameCenterManager.instance.DoScore ("RMLeaderBoard", mZombieManager.Yards);
                if (mZombieManager.Yards > mRmPB)
                {
                    mRmPB = mZombieManager.Yards;
                    PlayerPrefs.SetInt ("RMPB", mRmPB);
                }
            }
            else if (mZombieManager.TypeOfGame == GameType.BabeMagnet)
            {
                GameCenterManager.instance.DoScore ("BMLeaderBoard", CheerleadersCollected);
                if (CheerleadersCollected > mBmPB)
                {
                    mBmPB = CheerleadersCollected;
                    PlayerPrefs.SetInt ("BMPB", mBmPB);
                }
            }
            else if (mZombieManager.TypeOfGame == GameType.TotalCarnage)
            {
                // Total Carnage ranks score alone.
                s = mZombieManager.Score;
                GameCenterManager.instance.DoScore ("TCLeaderBoard", s);
                if (s > mTcPB)
                {
                    mTcPB = s;
                    PlayerPrefs.SetInt ("TCPB", mTcPB);
                }
            }
            // Refreshes the labels even when no best changed.
            SetPB();
        }

        public void SetPB ()
        {
            // Each label is found by child name under its mode's achievement panel, then filled by
            // formatting the localized template with the best as its only argument. Zombie Zone
            // and Total Carnage share the PersonalBest template.
            mZombieManager.AchZZObject.transform.Find("ZZPB").GetComponent<UILabel>().text = string.Format(Localization.Get("PersonalBest"), mZzPB.ToString());
            mZombieManager.AchRMObject.transform.Find("RMPB").GetComponent<UILabel>().text = string.Format(Localization.Get("PersonalBestYards"), mRmPB.ToString());
            mZombieManager.AchBMObject.transform.Find("BMPB").GetComponent<UILabel>().text = string.Format(Localization.Get("PersonalBestCheerLeaders"), mBmPB.ToString());
            mZombieManager.AchTCObject.transform.Find("TCPB").GetComponent<UILabel>().text = string.Format(Localization.Get("PersonalBest"), mTcPB.ToString());
        }
    }
}
