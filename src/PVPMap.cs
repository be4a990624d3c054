/*
 * Starts player-versus-player games for three game types, either as real matchmaking or as
 * practice. Each entry logs in through GPGS_Manager, hides the ad banner for players who are not
 * ads-free, and then asks PVP_Manager to search for a game. The parameterless methods each fix a
 * game type and mode.
 */
using UnityEngine;
using Jewel.Net;
using Jewel.Net.Packet;


public class PVPMap : MonoBehaviour
{
        public PVPMap(){}
	
	public void OnClickMatchMaking(PVP_Manager.PVPType matchType) {
		
		// Nothing else runs until the login callback fires; on failure the message is logged and
		// no search starts.
		GPGS_Manager.Instance.LoginGPGS((bool isSuccess, string msg) =>
		{
			if(isSuccess == false) {
				Debug.Log("Login Failed By :"+ msg);
				return;
			}


			if(GameManager.Instance.m_GameData.AdsFreeChk == false)
			{
				AdMob_Manager.Instance.AdMob_Banner_Hide();
			}

			// false selects a normal match rather than a practice game.
			PVP_Manager.Instance.SearchGame(matchType, false);
		});
	}
	
	
	private void OnClickPractice(PVP_Manager.PVPType matchType) {
		GPGS_Manager.Instance.LoginGPGS((bool isSuccess, string msg) =>
		{
			if(isSuccess == false) {
				Debug.Log("Login Failed By :"+ msg);
				return;
			}

			// Only practice records an analytics event, with the game type name as its category.
			GoogleAnalytics_Manager.Instance.LogEvent_PVP(matchType.ToString(), "MatchMake_Practice", 1);

			if(GameManager.Instance.m_GameData.AdsFreeChk == false)
			{
					AdMob_Manager.Instance.AdMob_Banner_Hide();
			}
      

			PVP_Manager.Instance.SearchGame(matchType, true);
		});
	}

    public void BattleMatchMake()
    {
        OnClickMatchMaking(PVP_Manager.PVPType.CharacterBattle);
    }
    public void TimeMatchMake()
    {
        OnClickMatchMaking(PVP_Manager.PVPType.TimeScore);
    }
    public void OccMatchMake()
    {
        OnClickMatchMaking(PVP_Manager.PVPType.Occupation);
    }
    public void BattlePractice()
    {
        OnClickPractice(PVP_Manager.PVPType.CharacterBattle);
    }
    public void TimePractice()
    {
        OnClickPractice(PVP_Manager.PVPType.TimeScore);
    }
    public void OccPractice()
    {
        OnClickPractice(PVP_Manager.PVPType.Occupation);
    }

}
