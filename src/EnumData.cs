/// <summary>
/// Declares the game's shared enumerations and a few constant tables: screen and UI modes, board
/// pieces, panels and directions, match and step states, missions, store products, achievement
/// identifiers and the selected store market. Members without an explicit number count up from the
/// previous one, starting at zero. Inserting or reordering such members shifts every later value,
/// which changes the meaning of any number already stored, sent or cast from.
/// </summary>
public enum GAMESTATE
{
    Main,           //메인 페이지
    WorldMap,       //World Map
    ThreeMatch,      //스테이지
    PVP,
    CarPort,
}
/// <summary>
/// Names overlap GAMESTATE but numbers do not: GAMESTATE.WorldMap is 1, and casting 1 to UIType
/// gives CarPort rather than WorldMap.
/// </summary>
public enum UIType
{
    WorldMap,
    CarPort,
    ThreeMatch,
    Popup
}
public enum CharacterBuyType
{
    NotDefined, Free, Gold, INApp
}
public enum Button_Type
{
    BLUE,
    GREEN,
    RED,

}
/// <summary>
/// Google is 0, so a default MarKet value is Google.
/// </summary>
public enum MarKet
{
    Google,
    OneStore,
    CultureLand,
    Global,
    Cacao,
    Pcmo
}
/// <summary>
/// 로딩애니메이션 타입
/// </summary>
public enum LoadingType
{
    Circle,
    Icon,
}
/// <summary>
/// 팝업 타입!!!
/// </summary>
public enum PopupType
{
    Mission = 6,
    Pause = 17,
    GameResult = 18,

    FreeRewardPop = 34,
}
public enum EtcType
{
    Focus = 0,
}
public enum ConveyerBeltType
{
    Start,
    Mid,
    End
}
/// <summary>
/// Sides run clockwise, so (value + 2) % 4 is the opposite side, e.g. Left 0 gives Right 2.
/// </summary>
public enum ConveyerBeltDir
{
    Left,
    Top,
    Right,
    Bottom
}
/// <summary>
/// Numbering starts at 1, so Stele_1X2 is 2 and Stele_2X3 is 5; default(SteleType), 0, matches no
/// member.
/// </summary>
public enum SteleType
{
    Stele_2X1 = 1,
    Stele_1X2,
    Stele_2X2,
    Stele_3X2,
    Stele_2X3
}
public enum CompType
{
    Item,
    Panel,
    Drop,
    Etc,
}
public enum MatchState
{
    PrepareGame,
    Playing,

    Shuffling,

    BonusTime,

    GameClear,

    GameFail
}
/// <summary>
/// None is 13, not 0, so an unset StepType reads as Wait.
/// </summary>
public enum StepType
{
    Wait,
    Shuffling,
    Matching,
    TimeBomb,
    IceCream,
    ConveyerBelt,
    Chameleon,
    MagicColor,
    BearJump,
    BearSpawn,
    Mission,
    Clear,
    Fail,
    None,
    ST_Ready
}
/// <summary>
/// Default is 4; an unset TouchState is Switching (0), not Default.
/// </summary>
public enum TouchState
{
    Switching,
    CashItemUse,
    JellyMonDrop,
    FeverBoom,
    Default,
    FeverUse_Toggle,
}
public enum EffectTiming
{
    None,
    Up,
    Down,
    Any
}
public enum DROP_DIR
{
    U,
    D,
    L,
    R,
    List
}
public enum FIND_DIR
{
    ALL,
    HORIZONTAL,
    VERTICAL,
}
/// <summary>
/// NONE is 0 and doubles as the unset value; the four straight directions are 1 to 4 and the
/// diagonals 5 to 8.
/// </summary>
public enum SQR_DIR
{
    NONE,
    TOP,
    BOTTOM,
    LEFT,
    RIGHT,
    TOPRIGHT,
    TOPLEFT,
    BOTTOMLEFT,
    BOTTOMRIGHT
}
/// <summary>
/// None is -1, so Hammer is 0, Bomb 1 and Lightning 2; an unset CashItem is therefore Hammer, and
/// None must be assigned explicitly.
/// </summary>
public enum CashItem
{
    None = -1,
    Hammer,
    Bomb,
    Lightning
}
public enum PopUpType
{
    parents,
    child
}
public enum TokenType
{
    Comma,
    Quote,
    Value
}
/// <summary>
/// Last is 21, exactly the number of members above it, so it can serve as a count or exclusive loop
/// bound; new members keep that property only if added above Last.
/// </summary>
public enum MysteryItemType
{
    Normal,
    Line,
    Bomb,
    XLine,
    Rainbow,
    Normal_Ice,
    Line_Ice,
    Bomb_Ice,
    XLine_Ice,
    Rainbow_Ice,
    Bread1,
    Bread2,
    Bread3,
    Bread4,
    Bread5,
    IceCream,
    JellyBear,
    Spiral,
    TimeBomb,
    Normal_Lolly,
    Chameleon,
    Last // 끝
}
/// <summary>
/// Last is 15, the number of members above it, with Key at 14.
/// </summary>
public enum S_TreeItemType
{
    Normal,
    Line_X,
    Line_Y,
    Line_C,
    Bomb,
    Rainbow,
    Donut,
    Spiral,
    JellyBear,
    TimeBomb,
    Mystery,
    Chameleon,
    JellyMon,
    Ghost,
    Key,
    Last // 끝
}

public enum MysterySettingType
{
    Mystery_Basic,
    Mystery_Easy,
    Mystery_Normal,
    Mystery_Hard,
    Mystery_Candy,
    Mystery_Special,
    Mystery_Icecream,
    Mystery_IceCreamCreator,
    Mystery_Bear,
    Mystery_Last_Test
}
public enum S_TreeSettingType
{
    Basic,
    Easy,
    Normal,
    Hard,
    Last_Test
}
/// <summary>
/// None is -1, so Cross is 0 and RainbowCombin 5; an unset CombinType is Cross.
/// </summary>
public enum CombinType
{
    None = -1,
    Cross,
    BoubleCross,
    BigCross,
    CBigCross,
    BigBomb,
    RainbowCombin
}
public enum LineType
{
    LineX,
    LineY,
    CrossLT,
    CrossRT
}
/// <summary>
/// None is 0, so an unset FailType reads as no failure.
/// </summary>
public enum FailType
{
    None,
    Limit_Move,
    TimeBombOver,
    ShufflingOver
}
public enum PanelSort
{
    Default,
    Bottom,
    Floor,
    Under,
    Upper,
    Top,
}
public enum MissionType
{
    OrderN,
    OrderS,
    Wafer,
    Food,
    Bear,
    IceCream,
    Jam,
    EnemyJam,
    Stele,
    PVP
}
public enum TutorialCharacterPosition
{
    None, Left, Right
}
/// <summary>
/// Products are grouped by hundreds: gold packs 1 to 6, free_ads 100, packages 201 to 204 and
/// characters 301 to 304.
/// </summary>
public enum ProductKind
{
    gold_1 = 1,
    gold_2 = 2,
    gold_3 = 3,
    gold_4 = 4,
    gold_5 = 5,
    gold_6 = 6,
    free_ads = 100,
    package_1 = 201,
    package_2 = 202,
    package_3 = 203,
    package_4 = 204,
    /// <summary>
    /// character_0 and Character_Red share the value 301, so both names compare equal and
    /// converting 301 back to a name may give either one; character_3 is 301 + 3.
    /// </summary>
    character_0 = 301,
    character_1 = 302,
    character_2 = 303,
    character_3 = 304,
    /// <summary>
    /// First character product; the character purchase adds the character index to it.
    /// </summary>
    Character_Red = 301,
}
public static class Const_AppInfo
{
    /// <summary>
    /// Being const, the market is compiled into every caller; building for another market means
    /// changing it here and rebuilding.
    /// </summary>
    public const MarKet APP_MarKet = MarKet.Google;
}
/// <summary>
/// All entries are const strings, so their text is copied into referring code at compile time and
/// callers must be rebuilt after a change.
/// </summary>
public static class GPGSIds
{

    public const string achievement_collect_700_stars = "YOUR_ACHIEVEMENT_COLLECT_700_STARS_ID";
    public const string achievement_15_combo = "YOUR_ACHIEVEMENT_15_COMBO_ID";
    public const string achievement_stage_50_clear = "YOUR_ACHIEVEMENT_STAGE_50_CLEAR_ID";
    public const string achievement_10_wins = "YOUR_ACHIEVEMENT_10_WINS_ID";
    public const string achievement_clear_score_25000 = "YOUR_ACHIEVEMENT_CLEAR_SCORE_25000_ID";
    public const string achievement_collect_300_stars = "YOUR_ACHIEVEMENT_COLLECT_300_STARS_ID";
    public const string achievement_collect_600_stars = "YOUR_ACHIEVEMENT_COLLECT_600_STARS_ID";
    public const string achievement_7_combo = "YOUR_ACHIEVEMENT_7_COMBO_ID";
	public const string achievement_clear_score_30000 = "YOUR_ACHIEVEMENT_CLEAR_SCORE_30000_ID";
	public const string achievement_1_wins = "YOUR_ACHIEVEMENT_1_WINS_ID";
    public const string leaderboard_high_winner = "YOUR_LEADERBOARD_HIGH_WINNER_ID";
    public const string achievement_5_winning_streaks = "YOUR_ACHIEVEMENT_5_WINNING_STREAKS_ID";
    public const string achievement_collect_100_stars = "YOUR_ACHIEVEMENT_COLLECT_100_STARS_ID";
    public const string achievement_clear_score_50000 = "YOUR_ACHIEVEMENT_CLEAR_SCORE_50000_ID";
	public const string achievement_stage_300_clear = "YOUR_ACHIEVEMENT_STAGE_300_CLEAR_ID";
	public const string achievement_collect_500_stars = "YOUR_ACHIEVEMENT_COLLECT_500_STARS_ID";
	public const string achievement_stage_250_clear = "YOUR_ACHIEVEMENT_STAGE_250_CLEAR_ID";
	public const string achievement_collect_200_stars = "YOUR_ACHIEVEMENT_COLLECT_200_STARS_ID";
	public const string achievement_clear_score_15000 = "YOUR_ACHIEVEMENT_CLEAR_SCORE_15000_ID";
    public const string leaderboard_star_collector = "YOUR_LEADERBOARD_STAR_COLLECTOR_ID";
    public const string achievement_collect_150_stars = "YOUR_ACHIEVEMENT_COLLECT_150_STARS_ID";
    public const string achievement_200_wins = "YOUR_ACHIEVEMENT_200_WINS_ID";
    public const string achievement_collect_50_stars = "YOUR_ACHIEVEMENT_COLLECT_50_STARS_ID";
    public const string achievement_pvp_open = "YOUR_ACHIEVEMENT_PVP_OPEN_ID";
    public const string achievement_clear_score_20000 = "YOUR_ACHIEVEMENT_CLEAR_SCORE_20000_ID";
    public const string achievement_9_combo = "YOUR_ACHIEVEMENT_9_COMBO_ID";
    public const string achievement_collect_400_stars = "YOUR_ACHIEVEMENT_COLLECT_400_STARS_ID";
	public const string achievement_stage_150_clear = "YOUR_ACHIEVEMENT_STAGE_150_CLEAR_ID";
	public const string achievement_50_wins = "YOUR_ACHIEVEMENT_50_WINS_ID";
    public const string achievement_10_winning_streaks = "YOUR_ACHIEVEMENT_10_WINNING_STREAKS_ID";
    public const string achievement_stage_200_clear = "YOUR_ACHIEVEMENT_STAGE_200_CLEAR_ID";
    public const string achievement_stage_20_clear = "YOUR_ACHIEVEMENT_STAGE_20_CLEAR_ID";
    public const string leaderboard_best_stage = "YOUR_LEADERBOARD_BEST_STAGE_ID";
    public const string achievement_100_wins = "YOUR_ACHIEVEMENT_100_WINS_ID";
    public const string achievement_stage_100_clear = "YOUR_ACHIEVEMENT_STAGE_100_CLEAR_ID";
    public const string achievement_5_combo = "YOUR_ACHIEVEMENT_5_COMBO_ID";
    public const string achievement_clear_score_5000 = "YOUR_ACHIEVEMENT_CLEAR_SCORE_5000_ID";
    public const string leaderboard_high_score = "YOUR_LEADERBOARD_HIGH_SCORE_ID";
    public const string achievement_12_combo = "YOUR_ACHIEVEMENT_12_COMBO_ID";
    public const string achievement_clear_score_10000 = "YOUR_ACHIEVEMENT_CLEAR_SCORE_10000_ID";
    public const string achievement_clear_score_40000 = "YOUR_ACHIEVEMENT_CLEAR_SCORE_40000_ID";
    public const string leaderboard_winning_streaks = "YOUR_LEADERBOARD_WINNING_STREAKS_ID";
    public const string achievement_collect_30_stars = "YOUR_ACHIEVEMENT_COLLECT_30_STARS_ID";

}
/// <summary>
/// Values 4 and 5 have no member: Score is 3, then Winning_streaks jumps to 6 and Win is 7.
/// </summary>
public enum AchievementType
{
    Stage,
    Star,
    Combo,
    Score,
    Winning_streaks = 6,
    Win = 7
}
public enum ABTestType
{
    A,
    B
}
/// <summary>
/// RED..ORANGE are 1..6: PVP sends colours as these numbers.
/// </summary>
public enum ColorType
{
    None,
    RED,
    YELLOW,
    GREEN,
    BLUE,
    PURPLE,
    ORANGE,
    Rnd
}
/// <summary>
/// Table/14_adbonus names items by these numbers.
/// </summary>
public enum ItemType
{
    None = 0,
    Normal = 1,
    Line_X = 2,
    Line_Y = 3,
    Line_C = 4,
    Bomb = 5,
    Rainbow = 6,
    Butterfly = 7,
    CondItem_Last = 8
}
public enum PanelType
{
    Default_Empty,
    Default_Full,
    Jam,
    EnemyJam,
    Stele,
    ConveyerBelt,
    Warp_In,
    Warp_Out
}
/// <summary>
/// The first six kinds follow ColorType's colour order shifted by one: MissionKind.Red is 0 while
/// ColorType.RED is 1, so a colour's kind is its ColorType value minus 1.
/// </summary>
public enum MissionKind
{
    Red,
    Yellow,
    Green,
    Blue,
    Purple,
    Orange,
    Donut,
    Spiral,
    Bread,
    LollyCage,
    IceCage,
    Cracker,
    Bottle,
    Line,
    Line_Line,
    Cross_Line,
    Bomb_Line,
    Rainbow_Line,
    Cross,
    Cross_Cross,
    Bomb_Cross,
    Rainbow_Cross,
    Bomb,
    Bomb_Bomb,
    Rainbow_Bomb,
    Rainbow,
    Rainbow_Rainbow,
    TimeBomb,
    Wafer,
    StrawberryCake,
    ChocolatePiece,
    MintCake,
    Parfait,
    WhiteCake,
    Hamburger,
    Bear,
    IceCream,
    Jam,
    S_Tree,
    Stele
}
