/*
 * Runs the stage-clear character sequence. It lowers the character through an Animator flag and
 * shows the clear text with a sound. StageClear_Pop then hides everything, closes the top popup
 * and opens the next popup: another special mission, the mission reward or the game result.
 */
using UnityEngine;

public class StageClearCharacter : MonoBehaviour {

	public Text_Ani cleartxt_ani;
	public void StageClearCharacter_Down()
	{
		gameObject.GetComponent<Animator>().SetBool("CHARACTER_DOWN",true);
	}

	public void StageClearTxt_Ani()
	{
		cleartxt_ani.gameObject.SetActive(true);
		Singleton<SoundManager>.Instance.PlayEffect("clear",false,1f);
	}
		
	public void StageClear_Pop()
	{
		cleartxt_ani.gameObject.SetActive(false);
		gameObject.SetActive(false);
		// The flag is reset here so the next activation starts from the raised pose.
		gameObject.GetComponent<Animator>().SetBool("CHARACTER_DOWN",false);
		Popup_Manager.INSTANCE.Popup_Pop ();

		if (GameManager.Instance.m_specialmissionchk)
		{
			GameManager.Instance.m_GameData.NowMissionLevel++;
			SecurityPlayerPrefs.SetInt("nowmissionlevel",GameManager.Instance.m_GameData.NowMissionLevel);

            // The level has already been raised, so a clear at level 3 moves it to 4 and opens
            // another mission, while a clear at level 4 moves it to 5 and opens the reward.
            if (GameManager.Instance.m_GameData.NowMissionLevel < 5)
			{
				Popup_Manager.INSTANCE.popup_index = (int)Popup_list.specialmission;
				Popup_Manager.INSTANCE.Popup_Push();
			}
			else
			{
				Popup_Manager.INSTANCE.popup_index = (int)Popup_list.missionreward;
				Popup_Manager.INSTANCE.Popup_Push();
			}
			// Both flags are cleared so the next ordinary clear goes to the game result.
			GameManager.Instance.m_specialmissionchk = false;
			GameManager.Instance.m_specialmissionstart = false;
		}
		else
		{
			Popup_Manager.INSTANCE.popup_index = (int)Popup_list.gameresult;
			Popup_Manager.INSTANCE.Popup_Push ();
		}

	}
}
