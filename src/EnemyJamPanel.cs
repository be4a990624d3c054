/// <summary>
/// The opponent's jam on a cell in PVP occupation (PanelType.EnemyJam); Board.m_isEnemyJamBoard
/// is set with it.
/// </summary>
public class EnemyJamPanel : Panel
{
}
