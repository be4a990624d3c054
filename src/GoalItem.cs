/*
 * Shows one mission goal as an icon chosen by mission kind plus either the remaining count or a
 * check mark once the count reaches zero. SetInfo stores the mission, sets its icon and count, and
 * moves the item to its stored local position. SetLabel can also be called on its own to update
 * the count. The two static methods map colours and mission kinds to sprite names; matching
 * colours share the same six item sprites, and any kind not listed gets an empty name.
 */
using UnityEngine;

public class GoalItem : MonoBehaviour
{
	public Vector3 m_LocalPos;
	public UISprite m_Sprite;
	public UILabel m_Label;
	public UISprite m_Check;

	public MissionInfo m_Info;

	public GoalItem()
	{
	}

	public void SetInfo(MissionInfo info, int index)
	{
		m_Info = info;
		SetSprite(m_Info.kind);
		m_Label.gameObject.SetActive(true);
		m_Check.gameObject.SetActive(false);
		SetLabel(info.count, false);
		// The position is reset from m_LocalPos on every SetInfo call, so moves made to the item
		// elsewhere are undone.
		transform.localPosition = m_LocalPos;
	}

	public void SetSprite( MissionKind kind )
	{
		m_Sprite.spriteName = GetMissionSpriteName( kind );
	}

	public void SetLabel( int num, bool per)
	{
		// In percent mode the label always shows, even at zero or below. SetLabel(0, true) shows
		// "0%", SetLabel(0, false) shows the check mark, and SetLabel(5, false) shows "5".
		if( num <= 0 && !per )
		{
			m_Label.gameObject.SetActive(false);
			m_Check.gameObject.SetActive(true);
		}
		else
		{
			m_Label.gameObject.SetActive(true);
			m_Check.gameObject.SetActive(false);
			
			if( per)
				m_Label.text = num.ToString () + "%";
			else
				m_Label.text = num.ToString();
		}
	}

	public static string GetNormalSpriteName( ColorType kind )
	{
		// Colours outside the six cases return the empty string.
		string name = string.Empty;
		
		switch( kind )
		{
		case ColorType.RED:
			name = "item_01";
			break;
		case ColorType.YELLOW:
			name = "item_02";
			break;
		case ColorType.GREEN:
			name = "item_03";
			break;
		case ColorType.BLUE:
			name = "item_04";
			break;
		case ColorType.PURPLE:
			name = "item_05";
			break;
		case ColorType.ORANGE:
			name = "item_06";
			break;
		}
		
		return name;
	}
	
	public static string GetMissionSpriteName( MissionKind kind )
	{
		// Only the listed kinds get a name; any other kind hits default and yields the empty
		// string, which SetSprite assigns unchanged.
		string name = string.Empty;
		
		switch( kind )
		{
		case MissionKind.Red:
			name = "item_01";
			break;
		case MissionKind.Yellow:
			name = "item_02";
			break;
		case MissionKind.Green:
			name = "item_03";
			break;
		case MissionKind.Blue:
			name = "item_04";
			break;
		case MissionKind.Purple:
			name = "item_05";
			break;
		case MissionKind.Orange:
			name = "item_06";
			break;
		// After the six colour cases, special kinds map to item, panel, food or mission-prefixed
		// sprite names.
		case MissionKind.Donut:
			name = "item_donut";
			break;
		case MissionKind.Spiral:
			name = "item_spiral";
			break;
		case MissionKind.Bread:
			name = "panel_bread_01";
			break;
		case MissionKind.LollyCage:
			name = "panel_lolly_cage_01";
			break;
		case MissionKind.IceCage:
			name = "panel_ice_cage_01";
			break;
		case MissionKind.Cracker:
			name = "panel_cracker_rnd";
			break;
		case MissionKind.Bottle:
			name = "panel_bottle_01";
			break;
		case MissionKind.Line:
			name = "Mission_L";
			break;
		case MissionKind.Line_Line:
			name = "Mission_LL";
			break;
		case MissionKind.Cross_Line:
			name = "Mission_LC";
			break;
		case MissionKind.Bomb_Line:
			name = "Mission_LB";
			break;
		case MissionKind.Rainbow_Line:
			name = "Mission_LR";
			break;
		case MissionKind.Cross:
			name = "Mission_C";
			break;
		case MissionKind.Cross_Cross:
			name = "Mission_CC";
			break;
		case MissionKind.Bomb_Cross:
			name = "Mission_BC";
			break;
		case MissionKind.Rainbow_Cross:
			name = "Mission_CR";
			break;
		case MissionKind.Bomb:
			name = "Mission_B";
			break;
		case MissionKind.Bomb_Bomb:
			name = "Mission_BB";
			break;
		case MissionKind.Rainbow_Bomb:
			name = "Mission_BR";
			break;
		case MissionKind.Rainbow:
			name = "item_rainbow";
			break;
		case MissionKind.Rainbow_Rainbow:
			name = "Mission_RR";
			break;
		case MissionKind.TimeBomb:
			name = "Mission_TimeBomb";
			break;
		case MissionKind.Wafer:
			name = "panel_wafer_01";
			break;
		case MissionKind.StrawberryCake:
			name = "Food_01";
			break;
		case MissionKind.ChocolatePiece:
			name = "Food_02";
			break;
		case MissionKind.MintCake:
			name = "Food_03";
			break;
		case MissionKind.Parfait:
			name = "Food_04";
			break;
		case MissionKind.WhiteCake:
			name = "Food_05";
			break;
		case MissionKind.Hamburger:
			name = "Food_06";
			break;
		case MissionKind.Bear:
			name = "Mission_Bear";
			break;
		case MissionKind.IceCream:
			name = "panel_icecream_01";
			break;
		case MissionKind.Jam:
			name = "panel_jam";
			break;
		case MissionKind.S_Tree:
			name = "panel_s_tree_03";
			break;
		case MissionKind.Stele:
			name = "panel_Stele";
			break;
		default:
			name = string.Empty;
			break;
		}
		
		return name;
	}
}
