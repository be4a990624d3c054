/*
 * Sets up one stage entry: its background sprite with optional grayscale, a number label, lit star
 * sprites, and gateway and gold box children copied from templates and placed relative to the
 * item.
 */
using UnityEngine;

public class StageItem : MonoBehaviour {

	public UISprite BG;
	public UILabel stageNumberLabel;
	int m_stageNumber;
	int m_NeedStar;
	int m_MaxStar;
	int m_nowStar;
	float chapter;
	public int gold;
	public int missiontype;
	public UISprite[] star;
	public GameObject GateWay;

	public GoldBox closeGoldBox;
	public UISprite openGoldBox;
	
	public GoldBox cgoldbox;
	public UISprite ogoldbox;

	public int theme;
	public bool openchk;

	public int stagePart;
	public int StageNumber
	{
		get
		{
			return m_stageNumber;
		}
		set
		{
			m_stageNumber = value;
		}
	}
	public int NeedStar
	{
		get
		{
			return m_NeedStar;
		}
		set
		{
			m_NeedStar = value;
		}
	}
	/// <summary>
	/// acquiredStar reads and writes m_MaxStar, not m_nowStar.
	/// </summary>
	public int acquiredStar
	{
		get
		{
			return m_MaxStar;
		}
		set
		{
			m_MaxStar = value;
		}
	}

	public void GateWaySetting (int index)
	{
		GameObject temp = Instantiate(GateWay);
		temp.transform.parent = transform;
		temp.transform.localPosition = Vector3.zero;
		// The label shows the NeedStar value held at call time, so NeedStar must be assigned
		// before this runs.
		temp.GetComponentInChildren<UILabel>().text = m_NeedStar.ToString();
		temp.GetComponent<gateway>().gatewaybgsetting(index);
		temp.gameObject.SetActive(true);
	}

	public void GoldBoxSetting()
	{
		// The copy's OpenGoldBox is pointed at the copied open sprite, so GoldBox.ChangeGoldBox
		// reveals this item's own instance; both sit 115 units below the item, with the open one
		// hidden.
		cgoldbox = Instantiate(closeGoldBox);
		ogoldbox = Instantiate(openGoldBox);
		
		cgoldbox.OpenGoldBox = ogoldbox;
		cgoldbox.transform.parent = transform;
		ogoldbox.transform.parent = transform;
		
		cgoldbox.transform.localPosition = new Vector3(0, -115f, 0);
		ogoldbox.transform.localPosition = new Vector3(0, -115f, 0);
		
		cgoldbox.gameObject.SetActive(true);
		ogoldbox.gameObject.SetActive(false);
	}
	public void BGSetting (string iconName, bool graychk)
	{
		BG.spriteName = iconName;
		if (graychk)
		{
			BG.GrayScale(true);
		}
		else
		{
			BG.GrayScale(false);
		}
	}

	public void StageNumberSetting ()
	{
		// Stage numbers are stored 0-based and shown 1-based, e.g. 0 displays as 1.
		stageNumberLabel.text = (m_stageNumber + 1).ToString();
	}

	public void stagestarsetting (int cnt)
	{
		acquiredStar = cnt;
		// Stars are only turned on, never off; 0 lights none, and cnt above star.Length throws.
		for (int i = 0; i < cnt; i++)
		{
			star[i].gameObject.SetActive(true);
		}
	}

	public void DirachiveStarSetting(int cnt)
	{
		m_nowStar = cnt;
		for (int i = 0; i < m_nowStar; i++)
		{
			star[i].gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// This toggles the closeGoldBox and openGoldBox templates, not the cgoldbox and ogoldbox
	/// copies made in GoldBoxSetting.
	/// </summary>
	public void ChangeGoldBox()
	{
		closeGoldBox.gameObject.SetActive(false);
		openGoldBox.gameObject.SetActive(true);
	}
}
