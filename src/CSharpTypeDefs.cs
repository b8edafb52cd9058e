/// <summary>
/// Declares the shared enums and one struct that the game code uses to name actions, map objects,
/// items, modes and network states by number. Every member has an explicit value, so the numbers do
/// not depend on declaration order. Several pairs are the same list of names and values under two
/// type names, such as CRConnectStatus and ConnectStatus. They are still distinct types, so moving
/// a value between them needs a cast through its number. Enums whose first member is 1 have no
/// member for 0, and 0 is what default and zero-initialised fields hold.
/// </summary>
public enum CRActionStatus
{
    Idle = 0,
    Walk = 1,
    IdleAttack = 2,
    WalkAttack = 3,
    Jump = 4,
    Onladder = 5,
    SitDown = 6,
    Crouch = 7,
    PushUp = 8,
    Dance = 9,
    Happy = 10,
    Hug = 11,
    SitDownComplete = 12,
    CrouchComplete = 13,
    PushupComplete = 14,
    HugComplete = 15,
    IdleAttackComplete = 16,
    WalkAttackComplete = 17,
}

/// <summary>
/// Values rise from Nil = 1 to DisconnectedToServer = 7 in the order they are listed. A
/// zero-initialised CRConnectStatus is 0, which matches no member, so Enum.IsDefined returns false
/// for it.
/// </summary>
public enum CRConnectStatus
{
    Nil = 1,
    ConnectedToServer = 2,
    Ready = 3,
    WaitForOtherPlayers = 4,
    InGame = 5,
    EndGame = 6,
    DisconnectedToServer = 7,
}

/// <summary>
/// Each numbered id is its number minus one, for example DoorID10 = 9. DoorID2_3 takes the next
/// value, 25, right after DoorID25 = 24.
/// </summary>
public enum CRDoorID
{
    DoorID1 = 0,
    DoorID2 = 1,
    DoorID3 = 2,
    DoorID4 = 3,
    DoorID5 = 4,
    DoorID6 = 5,
    DoorID7 = 6,
    DoorID8 = 7,
    DoorID9 = 8,
    DoorID10 = 9,
    DoorID11 = 10,
    DoorID12 = 11,
    DoorID13 = 12,
    DoorID14 = 13,
    DoorID15 = 14,
    DoorID16 = 15,
    DoorID17 = 16,
    DoorID18 = 17,
    DoorID19 = 18,
    DoorID20 = 19,
    DoorID21 = 20,
    DoorID22 = 21,
    DoorID23 = 22,
    DoorID24 = 23,
    DoorID25 = 24,
    DoorID2_3 = 25,
    /// <summary>
    /// 255 lies far above the 0–25 range of real doors, so it can never equal an actual door id.
    /// </summary>
    DoorIDNULL = 255,
}

/// <summary>
/// DoorOpen is 0, so a zero-initialised door state reads as open.
/// </summary>
public enum CRDoorState
{
    DoorOpen = 0,
    DoorClose = 1,
}

public enum CRDoorValveState
{
    DoorValveDown = 0,
    DoorValveUp = 1,
}

public enum CRGameState
{
    InGame = 0,
    GamePause = 1,
    GameOver = 2,
}

/// <summary>
/// Members 0–5 have the same numbers and matching names as PropHand through PropValve in
/// CRPropType. A cast between the two types therefore keeps the item, for example
/// (CRPropType)CRHandheldStatus.Bow is PropBow.
/// </summary>
public enum CRHandheldStatus
{
    Hand = 0,
    Club = 1,
    Sword = 2,
    Bow = 3,
    Ladder = 4,
    Valve = 5,
}

/// <summary>
/// Each id is its number minus one, so LadderID1 = 0 and LadderID10 = 9.
/// </summary>
public enum CRLadderID
{
    LadderID1 = 0,
    LadderID2 = 1,
    LadderID3 = 2,
    LadderID4 = 3,
    LadderID5 = 4,
    LadderID6 = 5,
    LadderID7 = 6,
    LadderID8 = 7,
    LadderID9 = 8,
    LadderID10 = 9,
}

/// <summary>
/// Null = 2 is a third state next to Live and Died. A check for "not Live" also matches it.
/// </summary>
public enum CRLifeState
{
    Live = 0,
    Died = 1,
    Null = 2,
}

public enum CRMultiMode
{
    LocalWiFi = 0,
    PhotonCloudOnline = 1,
}

/// <summary>
/// PlayerCop is 0 here but Cop is 1 in CRTeamType and TeamType. A direct cast shifts the meaning:
/// (CRTeamType)CRPlayerType.PlayerCop is Nil, and PlayerRobber becomes Cop.
/// </summary>
public enum CRPlayerType
{
    PlayerCop = 0,
    PlayerRobber = 1,
}

/// <summary>
/// Plain boxes take 0–15 and chest boxes 1–60 take 16–75, so PropChestBoxIDn = n + 15 (for example
/// PropChestBoxID10 = 25). No values are used from 76 to 99.
/// </summary>
public enum CRPropBoxID
{
    PropBoxID1 = 0,
    PropBoxID2 = 1,
    PropBoxID3 = 2,
    PropBoxID4 = 3,
    PropBoxID5 = 4,
    PropBoxID6 = 5,
    PropBoxID7 = 6,
    PropBoxID8 = 7,
    PropBoxID9 = 8,
    PropBoxID10 = 9,
    PropBoxID11 = 10,
    PropBoxID12 = 11,
    PropBoxID13 = 12,
    PropBoxID14 = 13,
    PropBoxID15 = 14,
    PropBoxID16 = 15,
    PropChestBoxID1 = 16,
    PropChestBoxID2 = 17,
    PropChestBoxID3 = 18,
    PropChestBoxID4 = 19,
    PropChestBoxID5 = 20,
    PropChestBoxID6 = 21,
    PropChestBoxID7 = 22,
    PropChestBoxID8 = 23,
    PropChestBoxID9 = 24,
    PropChestBoxID10 = 25,
    PropChestBoxID11 = 26,
    PropChestBoxID12 = 27,
    PropChestBoxID13 = 28,
    PropChestBoxID14 = 29,
    PropChestBoxID15 = 30,
    PropChestBoxID16 = 31,
    PropChestBoxID17 = 32,
    PropChestBoxID18 = 33,
    PropChestBoxID19 = 34,
    PropChestBoxID20 = 35,
    PropChestBoxID21 = 36,
    PropChestBoxID22 = 37,
    PropChestBoxID23 = 38,
    PropChestBoxID24 = 39,
    PropChestBoxID25 = 40,
    PropChestBoxID26 = 41,
    PropChestBoxID27 = 42,
    PropChestBoxID28 = 43,
    PropChestBoxID29 = 44,
    PropChestBoxID30 = 45,
    PropChestBoxID31 = 46,
    PropChestBoxID32 = 47,
    PropChestBoxID33 = 48,
    PropChestBoxID34 = 49,
    PropChestBoxID35 = 50,
    PropChestBoxID36 = 51,
    PropChestBoxID37 = 52,
    PropChestBoxID38 = 53,
    PropChestBoxID39 = 54,
    PropChestBoxID40 = 55,
    PropChestBoxID41 = 56,
    PropChestBoxID42 = 57,
    PropChestBoxID43 = 58,
    PropChestBoxID44 = 59,
    PropChestBoxID45 = 60,
    PropChestBoxID46 = 61,
    PropChestBoxID47 = 62,
    PropChestBoxID48 = 63,
    PropChestBoxID49 = 64,
    PropChestBoxID50 = 65,
    PropChestBoxID51 = 66,
    PropChestBoxID52 = 67,
    PropChestBoxID53 = 68,
    PropChestBoxID54 = 69,
    PropChestBoxID55 = 70,
    PropChestBoxID56 = 71,
    PropChestBoxID57 = 72,
    PropChestBoxID58 = 73,
    PropChestBoxID59 = 74,
    PropChestBoxID60 = 75,
    /// <summary>
    /// These two-digit-suffix members start a separate block at 100. PropChestBoxID01 = 100 is a
    /// different value from PropChestBoxID1 = 16.
    /// </summary>
    PropChestBoxID01 = 100,
    PropChestBoxID02 = 101,
    PropChestBoxID03 = 102,
    PropChestBoxID04 = 103,
    PropChestBoxID05 = 104,
}

/// <summary>
/// PropNotInUse = 255 sits well above the three placement values 0–2. A zero-initialised
/// CRPropState reads as PropInGround, not as unused.
/// </summary>
public enum CRPropState
{
    PropInGround = 0,
    PropInPlayer = 1,
    PropInWall = 2,
    PropNotInUse = 255,
}

/// <summary>
/// Values 0–5 match CRHandheldStatus. Food and armor start at 20 and 31, and no members use 6–19 or
/// 22–30.
/// </summary>
public enum CRPropType
{
    PropHand = 0,
    PropClub = 1,
    PropSword = 2,
    PropBow = 3,
    PropLadder = 4,
    PropValve = 5,
    PropFood1 = 20,
    PropFood2 = 21,
    PropArmorLv1 = 31,
}

public enum CRRobberType
{
    RobberType1 = 0,
    RobberType2 = 1,
    RobberType3 = 2,
    RobberType4 = 3,
}

/// <summary>
/// Because this is a struct, assigning it or reading it from a List indexer yields a copy. Changing
/// PropSelected or PropNum on that copy leaves the stored element unchanged until the copy is
/// written back.
/// </summary>
public struct CRSTProp
{
    public CRPropType proptype;
    public int PropNum;
    /// <summary>
    /// Stays null in a default CRSTProp, since no initialiser is declared for it.
    /// </summary>
    public string PropIconName;
    public bool PropSelected;
}

/// <summary>
/// Server = 0 and Client = 1 share their numbers with GameKitSessionMode. Peer = 2 there has no
/// member here.
/// </summary>
public enum CRServerOrClient
{
    Server = 0,
    Client = 1,
}

/// <summary>
/// Starts at 1, so a zero-initialised value is neither Alive nor Dead.
/// </summary>
public enum CRSurvivalStatus
{
    Alive = 1,
    Dead = 2,
}

public enum CRTeamLogo
{
    TeamLogo_0 = 0,
    TeamLogo_1 = 1,
    TeamLogo_2 = 2,
    TeamLogo_3 = 3,
}

/// <summary>
/// Nil = 0 is the default, so an unassigned team field reads as Nil rather than Cop or Robber.
/// </summary>
public enum CRTeamType
{
    Nil = 0,
    Cop = 1,
    Robber = 2,
}

public enum CRThemeType
{
    ThemeNormal = 0,
    ThemeChristmas = 1,
}

/// <summary>
/// Numbered valves use number minus one (0–25, with ValveID2_3 = 25). Each ValvePropID member is
/// its ValveID counterpart plus 50, for example ValveID7 = 6 and ValvePropID7 = 56.
/// </summary>
public enum CRValveID
{
    ValveID1 = 0,
    ValveID2 = 1,
    ValveID3 = 2,
    ValveID4 = 3,
    ValveID5 = 4,
    ValveID6 = 5,
    ValveID7 = 6,
    ValveID8 = 7,
    ValveID9 = 8,
    ValveID10 = 9,
    ValveID11 = 10,
    ValveID12 = 11,
    ValveID13 = 12,
    ValveID14 = 13,
    ValveID15 = 14,
    ValveID16 = 15,
    ValveID17 = 16,
    ValveID18 = 17,
    ValveID19 = 18,
    ValveID20 = 19,
    ValveID21 = 20,
    ValveID22 = 21,
    ValveID23 = 22,
    ValveID24 = 23,
    ValveID25 = 24,
    ValveID2_3 = 25,
    ValvePropID1 = 50,
    ValvePropID2 = 51,
    ValvePropID3 = 52,
    ValvePropID4 = 53,
    ValvePropID5 = 54,
    ValvePropID6 = 55,
    ValvePropID7 = 56,
    ValvePropID8 = 57,
    ValvePropID9 = 58,
    ValvePropID10 = 59,
    ValvePropID11 = 60,
    ValvePropID12 = 61,
    ValvePropID13 = 62,
    ValvePropID14 = 63,
    ValvePropID15 = 64,
    ValvePropID16 = 65,
    ValvePropID17 = 66,
    ValvePropID18 = 67,
    ValvePropID19 = 68,
    ValvePropID20 = 69,
    ValvePropID21 = 70,
    ValvePropID22 = 71,
    ValvePropID23 = 72,
    ValvePropID24 = 73,
    ValvePropID25 = 74,
    ValvePropID2_3 = 75,
    /// <summary>
    /// 255 lies outside both the 0–25 and the 50–75 blocks, so it matches no real valve id.
    /// </summary>
    ValveIDNULL = 255,
}

/// <summary>
/// Same names and values as CRConnectStatus but a separate type, so converting between them needs
/// an explicit cast. Like CRConnectStatus, it has no member for 0.
/// </summary>
public enum ConnectStatus
{
    Nil = 1,
    ConnectedToServer = 2,
    Ready = 3,
    WaitForOtherPlayers = 4,
    InGame = 5,
    EndGame = 6,
    DisconnectedToServer = 7,
}

public enum ConnectionState
{
    Disconnected = 0,
    Connecting = 1,
    Connected = 2,
    Disconnecting = 3,
    InitializingApplication = 4,
}

/// <summary>
/// The values are neither contiguous nor sorted in declaration order: 1039 follows 1040, and 1042
/// follows 1043. Ordinal comparisons between members say nothing about severity, and 0 is not a
/// member.
/// </summary>
public enum DisconnectCause
{
    ExceptionOnConnect = 1023,
    TimeoutDisconnect = 1040,
    InternalReceiveException = 1039,
    DisconnectByServer = 1041,
    DisconnectByServerLogic = 1043,
    DisconnectByServerUserLimit = 1042,
    Exception = 1026,
}

/// <summary>
/// Tags run from 1 to 11 with no member for 0.
/// </summary>
public enum FightingStatisticsTag
{
    tTotalKillInWorldwideMultiplayer = 1,
    tTotalKillInLocalWifiMultiplayer = 2,
    tTotalHeadshotKill = 3,
    tTotalTwoKill = 4,
    tTotalFourKill = 5,
    tTotalSixKill = 6,
    tTotalEightKill = 7,
    tTotalGoldLikeKill = 8,
    tMaxDeadOneRound = 9,
    tTotalStrongholdModeVictory = 10,
    tLevelUp = 11,
}

/// <summary>
/// Top level of the item-tag hierarchy. Each value n is refined by GItemIdTag_2_n; for example
/// Weapon = 1 pairs with GItemIdTag_2_1, whose members are weapon kinds.
/// </summary>
public enum GItemIdTag_1
{
    Weapon = 1,
    Armor = 2,
    tGunParts = 3,
    tGameAid = 4,
    tInGameItem = 5,
    tGameModeUnlock = 6,
    Decoration = 7,
}

/// <summary>
/// Each value m is refined by GItemIdTag_3_1_m. For example Rifle = 3 pairs with GItemIdTag_3_1_3,
/// which lists AK47, M4 and other rifles.
/// </summary>
public enum GItemIdTag_2_1
{
    Knife = 1,
    Pistol = 2,
    Rifle = 3,
    ShotGun = 4,
    SubmachineGun = 5,
    SniperRifle = 6,
    MachineGun = 7,
    Bazooka = 8,
    Thrown = 9,
}

public enum GItemIdTag_2_2
{
    tBodyArmor = 1,
    tHeadArmor = 2,
}

public enum GItemIdTag_2_3
{
    tGunPartMaterial = 1,
    tGunPartTips = 2,
    tGunPartSight = 3,
    tGunPartWrench = 4,
    tGunPartClip = 5,
}

/// <summary>
/// GItemIdTag_2_4, GItemIdTag_2_5 and GItemIdTag_2_6 declare identical members and values but are
/// three distinct types, so a value from one must be cast to be used as another.
/// </summary>
public enum GItemIdTag_2_4
{
    tBase = 1,
    tInBattleMode = 2,
    tInDefendMode = 3,
    tInDeathMatchMode = 4,
    tInGunCraftMode = 5,
    tInShootTrainingMode = 6,
    tInCasinoMode = 7,
}

public enum GItemIdTag_2_5
{
    tBase = 1,
    tInBattleMode = 2,
    tInDefendMode = 3,
    tInDeathMatchMode = 4,
    tInGunCraftMode = 5,
    tInShootTrainingMode = 6,
    tInCasinoMode = 7,
}

public enum GItemIdTag_2_6
{
    tBase = 1,
    tInBattleMode = 2,
    tInDefendMode = 3,
    tInDeathMatchMode = 4,
    tInGunCraftMode = 5,
    tInShootTrainingMode = 6,
    tInCasinoMode = 7,
}

public enum GItemIdTag_2_7
{
    Skin = 1,
    Cape = 2,
    Glass = 3,
}

public enum GItemIdTag_3_1_1
{
    BallisticKnife = 1,
}

public enum GItemIdTag_3_1_2
{
    DesertEagle = 1,
    GLOCK21 = 2,
    tPistol_3 = 3,
    tPistol_4 = 4,
    tPistol_5 = 5,
    tPistol_6 = 6,
}

/// <summary>
/// In this type AK47 = 1 only counts together with Weapon = 1 and Rifle = 3. Pistol DesertEagle
/// also equals 1 in GItemIdTag_3_1_2, so a bare number does not identify an item.
/// </summary>
public enum GItemIdTag_3_1_3
{
    AK47 = 1,
    M4 = 2,
    G36K = 3,
    tRifle_4 = 4,
    tRifle_5 = 5,
    tRifle_6 = 6,
    tRifle_7 = 7,
}

public enum GItemIdTag_3_1_4
{
    M87T = 1,
    tShotGun_2 = 2,
    tShotGun_3 = 3,
}

public enum GItemIdTag_3_1_5
{
    MP5KA5 = 1,
    UZI = 2,
    tSubmachineGun_3 = 3,
    tSubmachineGun_4 = 4,
}

public enum GItemIdTag_3_1_6
{
    AWP = 1,
    tSniperRifle_2 = 2,
    tSniperRifle_3 = 3,
}

public enum GItemIdTag_3_1_7
{
    M249 = 1,
    tMachineGun_2 = 2,
    tMachineGun_3 = 3,
}

public enum GItemIdTag_3_1_8
{
    RPG = 1,
    tBazooka_2 = 2,
    tBazooka_3 = 3,
}

public enum GItemIdTag_3_1_9
{
    M67 = 1,
    MilkBomb = 2,
    tThrown_3 = 3,
}

public enum GItemIdTag_3_2_1
{
    tBodyArmor_1 = 1,
    tBodyArmor_2 = 2,
    tBodyArmor_3 = 3,
    tBodyArmor_4 = 4,
    tBodyArmor_5 = 5,
    tBodyArmor_6 = 6,
    tBodyArmor_7 = 7,
    tBodyArmor_8 = 8,
}

public enum GItemIdTag_3_2_2
{
    tHeadArmor_1 = 1,
    tHeadArmor_2 = 2,
    tHeadArmor_3 = 3,
    tHeadArmor_4 = 4,
    tHeadArmor_5 = 5,
    tHeadArmor_6 = 6,
}

public enum GItemIdTag_3_3_1
{
    tGunPartMaterial_1 = 1,
    tGunPartMaterial_2 = 2,
    tGunPartMaterial_3 = 3,
    tGunPartMaterial_4 = 4,
    tGunPartMaterial_5 = 5,
    tGunPartMaterial_6 = 6,
    tGunPartMaterial_7 = 7,
    tGunPartMaterial_8 = 8,
    tGunPartMaterial_9 = 9,
    tGunPartMaterial_10 = 10,
    tGunPartMaterial_11 = 11,
    tGunPartMaterial_12 = 12,
    tGunPartMaterial_13 = 13,
    tGunPartMaterial_14 = 14,
    tGunPartMaterial_15 = 15,
    tGunPartMaterial_16 = 16,
}

public enum GItemIdTag_3_3_2
{
    tGunPartTips_1 = 1,
    tGunPartTips_2 = 2,
    tGunPartTips_3 = 3,
    tGunPartTips_4 = 4,
    tGunPartTips_5 = 5,
    tGunPartTips_6 = 6,
    tGunPartTips_7 = 7,
    tGunPartTips_8 = 8,
    tGunPartTips_9 = 9,
    tGunPartTips_10 = 10,
    tGunPartTips_11 = 11,
    tGunPartTips_12 = 12,
}

public enum GItemIdTag_3_3_3
{
    tGunPartSight_1 = 1,
    tGunPartSight_2 = 2,
    tGunPartSight_3 = 3,
    tGunPartSight_4 = 4,
    tGunPartSight_5 = 5,
    tGunPartSight_6 = 6,
    tGunPartSight_7 = 7,
    tGunPartSight_8 = 8,
    tGunPartSight_9 = 9,
    tGunPartSight_10 = 10,
}

public enum GItemIdTag_3_3_4
{
    tGunPartWrench_1 = 1,
    tGunPartWrench_2 = 2,
    tGunPartWrench_3 = 3,
    tGunPartWrench_4 = 4,
    tGunPartWrench_5 = 5,
    tGunPartWrench_6 = 6,
    tGunPartWrench_7 = 7,
    tGunPartWrench_8 = 8,
    tGunPartWrench_9 = 9,
    tGunPartWrench_10 = 10,
}

public enum GItemIdTag_3_3_5
{
    tGunPartClip_1 = 1,
    tGunPartClip_2 = 2,
    tGunPartClip_3 = 3,
    tGunPartClip_4 = 4,
    tGunPartClip_5 = 5,
    tGunPartClip_6 = 6,
    tGunPartClip_7 = 7,
    tGunPartClip_8 = 8,
}

public enum GItemIdTag_3_4_1
{
    tBaseWeaponCarryLimit_1 = 1,
    tBaseWeaponCarryLimit_2 = 2,
    tBaseWeaponCarryLimit_3 = 3,
    tBaseWeaponCarryLimit_4 = 4,
    tBaseWeaponCarryLimit_5 = 5,
    tBaseWeaponCarryLimit_6 = 6,
}

public enum GItemIdTag_3_4_2
{
    tBattlePropsCarryLimit_1 = 1,
    tBattlePropsCarryLimit_2 = 2,
    tBattlePropsCarryLimit_3 = 3,
    tBattlePropsCarryLimit_4 = 4,
    tBattlePropsCarryLimit_5 = 5,
    tBattlePropsCarryLimit_6 = 6,
}

public enum GItemIdTag_3_4_3
{
    tDefendPropsCarryLimit_1 = 1,
    tDefendPropsCarryLimit_2 = 2,
    tDefendPropsCarryLimit_3 = 3,
    tDefendPropsCarryLimit_4 = 4,
    tDefendPropsCarryLimit_5 = 5,
    tDefendPropsCarryLimit_6 = 6,
}

public enum GItemIdTag_3_5_2
{
    tCharacterTreatPack = 1,
    tBattleAmmoPack = 2,
}

/// <summary>
/// The packs and props use 1–5, and tDefense_n equals n + 20, for example tDefense_7 = 27. No
/// members use 6–20.
/// </summary>
public enum GItemIdTag_3_5_3
{
    tBaseTreatPack = 1,
    tFrozenProps = 2,
    tLightningProps = 3,
    tQuicksandProps = 4,
    tDefendAmmoPack = 5,
    tDefense_1 = 21,
    tDefense_2 = 22,
    tDefense_3 = 23,
    tDefense_4 = 24,
    tDefense_5 = 25,
    tDefense_6 = 26,
    tDefense_7 = 27,
    tDefense_8 = 28,
    tDefense_9 = 29,
    tDefense_10 = 30,
    tDefense_11 = 31,
    tDefense_12 = 32,
    tDefense_13 = 33,
    tDefense_14 = 34,
    tDefense_15 = 35,
    tDefense_16 = 36,
    tDefense_17 = 37,
    tDefense_18 = 38,
}

/// <summary>
/// Troughs use 1–6. Each tPlatform value equals its two-digit suffix, for example tPlatform_34 =
/// 34. The tens digit groups platforms in sixes from 11 to 66.
/// </summary>
public enum GItemIdTag_3_5_5
{
    tTrough_1 = 1,
    tTrough_2 = 2,
    tTrough_3 = 3,
    tTrough_4 = 4,
    tTrough_5 = 5,
    tTrough_6 = 6,
    tPlatform_11 = 11,
    tPlatform_12 = 12,
    tPlatform_13 = 13,
    tPlatform_14 = 14,
    tPlatform_15 = 15,
    tPlatform_16 = 16,
    tPlatform_21 = 21,
    tPlatform_22 = 22,
    tPlatform_23 = 23,
    tPlatform_24 = 24,
    tPlatform_25 = 25,
    tPlatform_26 = 26,
    tPlatform_31 = 31,
    tPlatform_32 = 32,
    tPlatform_33 = 33,
    tPlatform_34 = 34,
    tPlatform_35 = 35,
    tPlatform_36 = 36,
    tPlatform_41 = 41,
    tPlatform_42 = 42,
    tPlatform_43 = 43,
    tPlatform_44 = 44,
    tPlatform_45 = 45,
    tPlatform_46 = 46,
    tPlatform_51 = 51,
    tPlatform_52 = 52,
    tPlatform_53 = 53,
    tPlatform_54 = 54,
    tPlatform_55 = 55,
    tPlatform_56 = 56,
    tPlatform_61 = 61,
    tPlatform_62 = 62,
    tPlatform_63 = 63,
    tPlatform_64 = 64,
    tPlatform_65 = 65,
    tPlatform_66 = 66,
}

public enum GItemIdTag_3_6_2
{
    tBattleSceneUnlock_1 = 1,
    tBattleSceneUnlock_2 = 2,
    tBattleSceneUnlock_3 = 3,
    tBattleSceneUnlock_4 = 4,
}

/// <summary>
/// Base-mode unlocks use 1–3 and strategy-mode unlocks start at 11. Code that loops through
/// consecutive values from 1 will not reach the strategy entries.
/// </summary>
public enum GItemIdTag_3_6_3
{
    tDefendBaseModeSceneUnlock_1 = 1,
    tDefendBaseModeSceneUnlock_2 = 2,
    tDefendBaseModeSceneUnlock_3 = 3,
    tDefendStrategyModeSceneUnlock_1 = 11,
    tDefendStrategyModeSceneUnlock_2 = 12,
}

public enum GItemIdTag_3_6_4
{
    tDeathSceneUnlock_1 = 1,
    tDeathSceneUnlock_2 = 2,
    tDeathSceneUnlock_3 = 3,
    tDeathSceneUnlock_4 = 4,
}

public enum GItemIdTag_3_6_7
{
    tCasinoModeUnlock = 1,
}

public enum GItemIdTag_3_7_1
{
    Skin_1 = 1,
    Skin_2 = 2,
    Skin_3 = 3,
    Skin_4 = 4,
    Skin_5 = 5,
    Skin_6 = 6,
    Skin_7 = 7,
    Skin_8 = 8,
    Skin_9 = 9,
    Skin_10 = 10,
    Skin_11 = 11,
    Skin_12 = 12,
    Skin_13 = 13,
    Skin_14 = 14,
    Skin_15 = 15,
    Skin_16 = 16,
    Skin_17 = 17,
    Skin_18 = 18,
    Skin_19 = 19,
    Skin_20 = 20,
}

public enum GItemPurchaseType
{
    CoinsPurchase = 0,
    OtherPurchase = 1,
}

public enum GameKitSessionMode
{
    Server = 0,
    Client = 1,
    Peer = 2,
}

public enum GrowthGameModeTag
{
    tTeamDeathMatch = 0,
    tStronghold = 1,
}

/// <summary>
/// Grades rise from F = 1 to S = 7, so comparing numbers ranks S highest. Nil = 0 sorts below every
/// grade and is the default.
/// </summary>
public enum GrowthGameRatingTag
{
    RatingTag_Nil = 0,
    RatingTag_F = 1,
    RatingTag_E = 2,
    RatingTag_D = 3,
    RatingTag_C = 4,
    RatingTag_B = 5,
    RatingTag_A = 6,
    RatingTag_S = 7,
}

/// <summary>
/// Killing = 11 leaves 3–10 unused after the two additive kinds.
/// </summary>
public enum GrowthPrometType
{
    CoinsAdd = 1,
    ExpAdd = 2,
    Killing = 11,
}

/// <summary>
/// Declared internal, so it is visible only inside its own assembly, unlike the public enums around
/// it.
/// </summary>
internal enum JoinType
{
    CreateGame = 0,
    JoinGame = 1,
    JoinRandomGame = 2,
}

/// <summary>
/// Local is 1 here but 0 in MultiplayerSelectSceneType, and WorldWide is 2 against Worldwide = 1.
/// Casting between the two types shifts the scene by one.
/// </summary>
public enum MSD_SubScene
{
    Choice = 0,
    Local = 1,
    WorldWide = 2,
    Loading = 3,
}

public enum MSD_SubSceneInWorldWide
{
    RoomChoice = 0,
    RoomCreate = 1,
}

public enum MsgType
{
    AllPlayers = 1,
    TeamOnly = 2,
    System = 3,
    FromMyself = 4,
}

/// <summary>
/// Same names and values as CRMultiMode. LocalWiFi = 0 is the default in both.
/// </summary>
public enum MultiMode
{
    LocalWiFi = 0,
    PhotonCloudOnline = 1,
}

public enum MultiplayerSelectSceneType
{
    Local = 0,
    Worldwide = 1,
}

public enum OnSerializeRigidBody
{
    OnlyVelocity = 0,
    OnlyAngularVelocity = 1,
    All = 2,
}

/// <summary>
/// These are plain values, not bit flags: OnlyPosition is 0 and PositionAndRotation is its own
/// value, 3. Combining members with | does not produce a meaningful selection.
/// </summary>
public enum OnSerializeTransform
{
    OnlyPosition = 0,
    OnlyRotation = 1,
    OnlyScale = 2,
    PositionAndRotation = 3,
    All = 4,
}

/// <summary>
/// Values run 0–19 without gaps. ConnectedToMaster takes the last number even though it is not the
/// last step in the listed order, so the numbers are not a progress order.
/// </summary>
public enum PeerState
{
    Uninitialized = 0,
    PeerCreated = 1,
    Connecting = 2,
    Connected = 3,
    Queued = 4,
    Authenticated = 5,
    JoinedLobby = 6,
    DisconnectingFromMasterserver = 7,
    ConnectingToGameserver = 8,
    ConnectedToGameserver = 9,
    Joining = 10,
    Joined = 11,
    Leaving = 12,
    DisconnectingFromGameserver = 13,
    ConnectingToMasterserver = 14,
    ConnectedComingFromGameserver = 15,
    QueuedComingFromGameserver = 16,
    Disconnecting = 17,
    Disconnected = 18,
    ConnectedToMaster = 19,
}

public enum PhotonLogLevel
{
    ErrorsOnly = 0,
    Informational = 1,
    Full = 2,
}

/// <summary>
/// The buffered choices are separate values (3 and 4), not a flag added to All or Others.
/// </summary>
public enum PhotonTargets
{
    All = 0,
    Others = 1,
    MasterClient = 2,
    AllBuffered = 3,
    OthersBuffered = 4,
}

/// <summary>
/// The lowercase members start at 1, so a zero-initialised PlayerStatus is not idle.
/// </summary>
public enum PlayerStatus
{
    idle = 1,
    walk = 2,
    fire = 3,
    dead = 4,
    knifeFire = 5,
}

/// <summary>
/// Same names and values as CRTeamType, with Nil = 0 as the default. It is still a separate type
/// that needs a cast to convert.
/// </summary>
public enum TeamType
{
    Nil = 0,
    Cop = 1,
    Robber = 2,
}

/// <summary>
/// Off = 0 is the default, so an uninitialised field of this type means no synchronization.
/// </summary>
public enum ViewSynchronization
{
    Off = 0,
    ReliableDeltaCompressed = 1,
    Unreliable = 2,
}
