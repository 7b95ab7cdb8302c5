/*
 * Declares the enumerations shared across the game: trigger, direction and enable/disable options
 * for animation or tween playback, and, for the zombie game, character kinds, power-ups, game
 * states and modes, animation sets, and sound and announcer clip identifiers. The types hold only
 * named values, with no logic. Most members have an explicit number, so inserting or reordering
 * them does not shift existing values. The character classes rely on some runs being consecutive,
 * for example choosing a random death sound by adding an offset to the first clip of a run.
 */
using UnityEngine;

namespace AnimationOrTween {
	/// <summary>
	/// Members here get implicit values counted from 0 in declaration order, so inserting a member
	/// renumbers every member after it.
	/// </summary>
	public enum Trigger {
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse
	}

	/// <summary>
	/// Reverse and Forward are -1 and +1 around Toggle at 0. DisableCondition below uses the same
	/// -1/0/+1 layout, so DisableAfterReverse equals Reverse numerically and DisableAfterForward
	/// equals Forward.
	/// </summary>
	public enum Direction {
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	public enum EnableCondition {		
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}

	public enum DisableCondition {
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}


namespace SuperZombie
{	
/// <summary>
/// The zombie classes compare CharacterType against these members to choose animations, and they
/// pass them to the achievement checks and to HitMeatShield.
/// </summary>
public enum CharType
{
ZombieHand = 0,
SlowZombie = 1,
    /// <summary>
    /// The five band members are consecutive from 2 to 6. ZombieMarchingBand maps each one to its
    /// own animation set with if/else chains, and it treats any value other than MarchingBand0 to
    /// MarchingBand3 as MarchingBand4.
    /// </summary>
    MarchingBand0 = 2,
    MarchingBand1 = 3,
    MarchingBand2 = 4,
    MarchingBand3 = 5,
    MarchingBand4 = 6,
FastZombie = 7,
    LawnmowerZombie = 8,
    BigZombie = 9,
    MascotBomber = 10,
    CheerLeader = 11,
    Referee = 12,
    Landmine = 13,
    PowerUp = 14,
    /// <summary>
    /// Count is not a character: it equals the number of members before it (0 to 14).
    /// </summary>
    Count = 15,
}
	
public enum PowerUpType
{
	/// <summary>
	/// None is 0, so an unset PowerUpType field reads as None.
	/// </summary>
	None = 0,
    ChainSaw = 1,
    Detonator = 2,
    MachineGun = 3,
    Pheromone = 4,
    Charge = 5,
 	MeatShield = 6
}
	
public enum GameState
{
	Boot = 0,
	FrontEnd = 1,
	Attract = 2,
	Game = 3,
	GameOver = 4,
	GameComplete = 5,
	GameIntro = 6,
	Sponsor = 7,
	
}
	
public enum GameType
{
	ZombieZone = 0,
	RunningMan = 1,
	BabeMagnet = 2,
	TotalCarnage = 3,
	Intro = 4,
}

    public enum AnimationSets
    {
        /// <summary>
        /// None is -1, outside the 0 to 105 range of real sets. The enum's default value is 0, so
        /// an unset field holds PlayerCelebrationLoop, not None.
        /// </summary>
        None = -1,
        PlayerCelebrationLoop = 0,
        PlayerCelebrationStart = 1,
        PlayerChainSawLoop = 2,
        PlayerChargeLoop = 3,
        PlayerMachineGunLoop = 4,
        PlayerRefereeLoop = 5,
        PlayerRunLoop = 6,
        PlayerHandLoop = 7,
        LawnmowerZombieDriveLoop = 8,
        BigZombieWalk = 9,
        FastZombieWalk = 10,
        MarchingBand0Walk = 11,
        MarchingBand1Walk = 12,
        MarchingBand2Walk = 13,
        MarchingBand3Walk = 14,
        MarchingBand4Walk = 15,
        MascotBomberWalk = 16,
        SlowZombieWalk = 17,
        HandLoop = 18,
        CheerLeaderLoop = 19,
        LandmineLoop = 20,
        RefereeLoop = 21,
        /// <summary>
        /// The zombie classes name each set directly instead of adding an offset, so these runs
        /// need no fixed spacing per character.
        /// </summary>
        BigZombiePlayerDeath = 22,
        BigZombiePlayerDeathStart = 23,
        LandminePlayerDeath = 24,
        FastZombiePlayerDeath = 25,
        FastZombiePlayerDeathStart = 26,
        LawnmowerPlayerDeath = 27,
        LawnmowerPlayerDeathStart = 28,
        MarchingBand0PlayerDeath = 29,
        MarchingBand0PlayerDeathStart = 30,
        MarchingBand1PlayerDeath = 31,
        MarchingBand1PlayerDeathStart = 32,
        MarchingBand2PlayerDeath = 33,
        MarchingBand2PlayerDeathStart = 34,
        MarchingBand3PlayerDeath = 35,
        MarchingBand3PlayerDeathStart = 36,
        MarchingBand4PlayerDeath = 37,
        MarchingBand4PlayerDeathStart = 38,
        MascotBomberPlayerDeath = 39,
        SlowZombiePlayerDeath = 40,
        SlowZombiePlayerDeathStart = 41,
        CheerLeaderCheerLoop = 42,
        FastZombieChainSawDeathLoop = 43,
        FastZombieSprintDeath = 44,
        FastZombieMachineGunDeath = 45,
        FastZombieDetonate = 46,
        BigZombieMachineGunDeath = 47,
        BigZombieDetonate = 48,
        LawnmowerDetonateStart = 49,
        LawnmowerDetonateLoop = 50,
        MascotBomberDetonate = 51,
        SlowZombieChainSawDeathStart = 52,
        SlowZombieChainSawDeathLoop = 53,
        SlowZombieSprintDeath = 54,
        SlowZombieDetonate = 55,
        HandDetonate = 56,
        MarchingBand0MachineGunDeath = 57,
        MarchingBand0Detonate = 58,
        MarchingBand0ChainSawStart = 59,
        MarchingBand0ChainSawLoop = 60,
        MarchingBand0SprintDeath = 61,
        MarchingBand1MachineGunDeath = 62,
        MarchingBand1Detonate = 63,
        MarchingBand1ChainSawStart = 64,
        MarchingBand1ChainSawLoop = 65,
        MarchingBand1SprintDeath = 66,
        MarchingBand2MachineGunDeath = 67,
        MarchingBand2Detonate = 68,
        MarchingBand2ChainSawStart = 69,
        MarchingBand2ChainSawLoop = 70,
        MarchingBand2SprintDeath = 71,
        MarchingBand3MachineGunDeath = 72,
        MarchingBand3Detonate = 73,
        MarchingBand3ChainSawStart = 74,
        MarchingBand3ChainSawLoop = 75,
        MarchingBand3SprintDeath = 76,
        MarchingBand4MachineGunDeath = 77,
        MarchingBand4Detonate = 78,
        MarchingBand4ChainSawStart = 79,
        MarchingBand4ChainSawLoop = 80,
        MarchingBand4SprintDeath = 81,
        CheerLeaderMachineGunDeath = 82,
        RefereeMachineGunDeath = 83,
        PowerUpBase = 84,
        PowerUpChainSawLoop = 85,
        PowerUpMachineGunLoop = 86,
        PowerUpChargeLoop = 87,
        PowerUpDetonatorLoop = 88,
        PowerUpPheromoneLoop = 89,
        SlowZombieMachineGunDeath = 90,
        HandChainsawDeathStart = 91,
        HandChainsawDeathLoop = 92,
        HandMachineGunDeath = 93,
        HandSprintDeath = 94,
        LogoLoop = 95,
        HandSpawn = 96,
        PheromoneLoop = 97,
        BloodSplat = 98,
        MetalSparks = 99,
        EndScreenCheerLeaderLoop = 100,
        EndScreenPlayerCelebrationStartA = 101,
        EndScreenPlayerCelebrationStartB = 102,
        EndScreenPlayerCelebrationLoopA = 103,
        EndScreenPlayerCelebrationLoopB = 104,
        RefDeath = 105,
        
    }
    public enum AudioClips : int
    {
        /// <summary>
        /// BigZombieDeath1 to 4 must stay consecutive. ZombieBigZombie plays BigZombieDeath1 +
        /// Random.Range(0,4), and the int overload excludes 4, so offsets 0 to 3 give values 0 to
        /// 3.
        /// </summary>
        BigZombieDeath1 = 0,
        BigZombieDeath2 = 1,
        BigZombieDeath3 = 2,
        BigZombieDeath4 = 3,
        /// <summary>
        /// ChainSawHit1 to 3 (values 4 to 6) are picked as ChainSawHit1 + Random.Range(0,3), with
        /// offsets 0 to 2, so they must stay adjacent.
        /// </summary>
        ChainSawHit1 = 4,
        ChainSawHit2 = 5,
        ChainSawHit3 = 6,
        ChainSawIdleLoop = 7,
        ChainSawStart = 8,
        CheerleaderSaved1 = 9,
        CheerleaderSaved2 = 10,
        CheerleaderSaved3 = 11,
        CheerleaderSaved4 = 12,
        CheerleaderSaved5 = 13,
        CheerleaderSaved6 = 14,
        CheerleaderSaved7 = 15,
        CheerleaderSaved8 = 16,
        Spare = 17,
        Detonator = 18,
        LawnMowerExplosion = 19,
        MachineGunLoop = 20,
        MachineGunPickUp = 21,
        MetalHit1 = 22,
        MetalHit2 = 23,
        MetalHit3 = 24,
        MusicGameIntro = 25,
        MusicGameGameLoop = 26,
        MusicGameGameOver = 27,
        MusicGameMainMenu = 28,
        MusicGameStudio = 29,
        OnPlayerDeathCrowdCheer = 30,
        PheromoneLoop = 31,
        PheromoneStart = 32,
        PlayerDie = 33,
        PowerUpCollected = 34,
        RefDeath = 35,
        RefDropped = 36,
        RefEntry1 = 37,
        RefEntry2 = 38,
        RefEntry3 = 39,
        RefHit1 = 40,
        RefHit2 = 41,
        RefHit3 = 42,
        RefHit4 = 43,
        SmallExplosion = 44,
        StartAirHorn = 45,
        StudioCrowd = 46,
        /// <summary>
        /// ZombieDeath1 to 3 are chosen the same way, giving 47, 48 or 49.
        /// </summary>
        ZombieDeath1 = 47,
        ZombieDeath2 = 48,
        ZombieDeath3 = 49,
        /// <summary>
        /// MaxClips is 50, the number of clips 0 to 49 before it, not a playable clip.
        /// </summary>
        MaxClips = 50,
    }
    /// <summary>
    /// Announcer lines are numbered 0 to 21, separately from AudioClips, and have no count member.
    /// </summary>
    public enum AnnouncerClips : int
    {
        announcerStadium1000Yards = 0,
        announcerStadium2000Yards = 1,
        announcerStadiumAchievementUnlocked = 2,
        announcerStadiumKillStreak20 = 3,
        announcerStadiumPostGame01 = 4,
        announcerStadiumPostGame02 = 5,
        announcerStadiumPostGame03 = 6,
        announcerStadiumPostGame04 = 7,
        announcerStadiumPostPowerUp01 = 8,
        announcerStadiumPostPowerUp02 = 9,
        announcerStadiumPostPowerUp03 = 10,
        announcerStadiumSponsorScreen = 11,
        announcerStadiumSuperZombieBowl = 12,
        announcerStudioBabeMagnet = 13,
        announcerStudioRunningMan = 14,
        announcerStudioTotalCarnage = 15,
        announcerStudioZombieZone = 16,
        cheerleaderSaved09 = 17,
        stadiumStart01 = 18,
        stadiumStart02 = 19,
        stadiumStart03 = 20,
        stadiumStart04 = 21,
    }
}
