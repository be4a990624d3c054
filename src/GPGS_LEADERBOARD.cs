/// <summary>
/// Leaderboard types of GameManager.GPGS_LeaderBoardUpdate; 1 (event), 4 (PVP win streak) and
/// 5 (PVP wins) are passed as plain numbers there.
/// </summary>
public static class GPGS_LEADERBOARD
{
    public const int GAME_BEST_SCORE = 0;
    public const int HIGHEST_STAGE_NUMBER = 2;
    public const int TOTAL_COLLECTED_STAR = 3;
}
