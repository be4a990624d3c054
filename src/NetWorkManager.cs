/*
 * Builds JSON requests for mail, coupons and save backup, and posts each one through SelreDexRest
 * with a Req_Type id. All replies arrive at Ack_Result, which casts the id back to pick a branch.
 * Mail replies credit gold and delete each mail. Coupon replies update GameManager or the option
 * popup. Backup and restore replies encrypt or decrypt the whole GameData and report the result in
 * a notice popup.
 */
using UnityEngine;
using Jewel.Net.Packet;
using Google.ProtocolBuffers;


using SimpleJSON;
using System;
using System.Collections.Generic;
using JsonFx.Json;
using System.Text;

public class NetWorkManager : MonoBehaviour {
	
	public static NetWorkManager instance;
	private string _uuid;
	// Mails already credited: a reply to an earlier mail-list request can list them again.
	private HashSet<string> _creditedMailIds = new HashSet<string>();

	/// <summary>
	/// These values are posted as the request id and cast back in Ack_Result, so the enum order
	/// decides which branch handles a reply.
	/// </summary>
	public enum Req_Type{
		getMailList,
		sendMailList,
		delMail,
		confirmCoupon,
		userDataBackup,
		userDataRestore

	}

	public string developer_PayLoad;


    private void Awake()
    {
		instance = this;
    }
	public void requestGetMailList(){
		/*
		 * 	{
				required int32 userId = 1;
				required int32 listCount = 2;
				required int32 page = 3;
			}
		 * 
		 */
		
		SelreDexRest restmgr = SelreDexRest.Instance;
		// Removing before adding keeps exactly one Ack_Result subscription however many requests
		// are made; otherwise each reply would run the handler once per earlier call.
		restmgr.OnDaeriResponse -= Ack_Result;
		restmgr.OnDaeriResponse += Ack_Result;
		MailList ML = new MailList();
		ML.userId = Native_Brige.GetUUID();
		ML.listCount = 10;
		ML.page = 1;
		string sendData = JsonWriter.Serialize(ML);
		restmgr.post((int)Req_Type.getMailList,"getMailList",sendData);

	}

	public void requestDeleteMail(string delmailid){
		/*
		 * SelreDex / deleteMail
	 * 요청 {
		required string mailId = 1;
		}
		 * 
		 */

		SelreDexRest restmgr = SelreDexRest.Instance;
		restmgr.OnDaeriResponse -= Ack_Result;
		restmgr.OnDaeriResponse += Ack_Result;
		Del_Mail DM = new Del_Mail();
		DM.mailId = delmailid;
		string sendData = JsonWriter.Serialize(DM);
		restmgr.post((int)Req_Type.delMail,"deleteMail",sendData);
	}



	public void requestSendMail(){

		/*
		 * SelreDex / sendMail
	 * 요청 {
		required string senderName = 1;
		required string reciverId = 2;
		required string item = 3;
		required string message = 4;
		}
		* 
		*/
		

		SelreDexRest restmgr = SelreDexRest.Instance;
		restmgr.OnDaeriResponse -= Ack_Result;
		restmgr.OnDaeriResponse += Ack_Result ;

		Send_MailList SML = new Send_MailList();

		SML.senderName = "user2";
		SML.reciverId = "user1";

		SML.message = "send mail test!!!!";

		Item_info GD = new Item_info();

		GD.type = 3;
		GD.grade = 0;
		GD.value = 100000;

		// The item is serialized separately and stored as a string, so it travels as escaped JSON
		// text inside the outer item field.
		string per_item = JsonWriter.Serialize(GD);

		SML.item = per_item;

		string sendData = JsonWriter.Serialize(SML);

		restmgr.post((int)Req_Type.sendMailList,"sendMail",sendData);
	}

	public void Req_confirmCoupon(string coupon){
		SelreDexRest restmgr = SelreDexRest.Instance;
		restmgr.OnDaeriResponse -= Ack_Result;
		restmgr.OnDaeriResponse += Ack_Result ;

		Req_Coupon RC = new Req_Coupon();
		RC.coupon = coupon;

		RC.userId = Native_Brige.GetUUID();

		string sendData = JsonWriter.Serialize(RC);
		restmgr.post((int)Req_Type.confirmCoupon,"confirmCoupon",sendData);
	}

	public void Req_userDataBackup(string data){
		SelreDexRest restmgr = SelreDexRest.Instance;
		restmgr.OnDaeriResponse -= Ack_Result;
		restmgr.OnDaeriResponse += Ack_Result;

		Req_DataBackup DB = new Req_DataBackup();
		DB.uid = Native_Brige.GetUUID();
		// The data is converted to UTF-8 bytes, encrypted, then Base64 encoded to fit a JSON
		// string; the restore branch of Ack_Result reverses these steps.
		DB.data = Convert.ToBase64String(Encrypt.EncryptByteArray(Encoding.UTF8.GetBytes(data)));
		
		string sendData = JsonWriter.Serialize(DB);
		
		restmgr.post((int)Req_Type.userDataBackup,"userDataBackup",sendData);
	}

	public void Req_userDataRestore(string uuid){
		SelreDexRest restmgr = SelreDexRest.Instance;
		restmgr.OnDaeriResponse -= Ack_Result;
		restmgr.OnDaeriResponse += Ack_Result;
		
		Req_DataRestore DR = new Req_DataRestore();
		DR.uid = uuid;
		// Kept until the reply arrives, and adopted as the device UUID only on success; a second
		// restore request sent before that reply overwrites it.
		_uuid = uuid;

		string sendData = JsonWriter.Serialize(DR);
		
		restmgr.post((int)Req_Type.userDataRestore,"userDataRestore",sendData);
	}

	public void Ack_Result(int id , string resJson)
	{
		// An id outside Req_Type matches no case, so the reply is ignored.
		Req_Type type = (Req_Type)id;
				
		switch (type)
		{
case Req_Type.getMailList:	//--> 정보받아오기  우편받기 GetMailList로 
	Rev_mailList Deseriale_GetMail = JsonReader.Deserialize<Rev_mailList>(resJson);
	for(int i = 0 ; i < Deseriale_GetMail.result.Count ;i++){
		// HashSet.Add returns false for an id already seen, so a mail repeated in a later reply is
		// skipped and never credited twice. The id is recorded before parsing, so if int.Parse
		// throws on a non-numeric item, that mail stays marked and the rest of the list is left
		// unprocessed.
		if(_creditedMailIds.Add(Deseriale_GetMail.result[i].mailId) == false) continue;

		int GivingMoney = int.Parse(Deseriale_GetMail.result[i].item);

		requestDeleteMail(Deseriale_GetMail.result[i].mailId);

		// Gold is added and saved once per mail; for example, two new mails with items 100 and 250
		// raise MyGold by 350 and write it twice.
		GameManager.Instance.m_GameData.MyGold += GivingMoney;

		SecurityPlayerPrefs.SetInt("MyGold",GameManager.Instance.m_GameData.MyGold);
	}

	break;
case Req_Type.sendMailList:
	Rev_sendMail DS_sendMail = JsonReader.Deserialize<Rev_sendMail>(resJson);

break;
case Req_Type.delMail:
	Rev_delMail DS_delMail = JsonReader.Deserialize<Rev_delMail>(resJson);
	break;
case Req_Type.confirmCoupon:
		Ack_Coupon Deseriale_Coupon = JsonReader.Deserialize<Ack_Coupon>(resJson);
		// A detail of 0 means the coupon was accepted. Values 1 to 3 put a localized message in
		// the option popup's input field, and any other value changes nothing.
		switch(Deseriale_Coupon.detail){
		case 0:
			// The item text is parsed as the gold amount; if parsing throws, m_coupongoldechk
			// stays unset.
			GameManager.Instance.m_coupongold = int.Parse(Deseriale_Coupon.item); 

			GameManager.Instance.m_coupongoldechk = true;

			//--> 결과 떳음 
			//쿠폰 충전창 내림.
			Popup_Manager.INSTANCE.popup_list[(int)Popup_list.OptionPop].GetComponent<Parent_Pop>().MoveToBottom();
			break;
		case 1://--> "존재하지 않는 쿠폰입니다."
			Popup_Manager.INSTANCE.popup_list[(int)Popup_list.OptionPop].GetComponent<OptionPop>().lb_InputField.text = TableDataManager.Instance.GetLocalizeText(183);
			break;
		case 2://--> "사용자 쿠폰발급이 마감되었습니다."
			Popup_Manager.INSTANCE.popup_list[(int)Popup_list.OptionPop].GetComponent<OptionPop>().lb_InputField.text =TableDataManager.Instance.GetLocalizeText(189);
			break;
		case 3://--> "사용 가능한 쿠폰이 없습니다."
			Popup_Manager.INSTANCE.popup_list[(int)Popup_list.OptionPop].GetComponent<OptionPop>().lb_InputField.text = TableDataManager.Instance.GetLocalizeText(182);
			break;
		}

		break;
case Req_Type.userDataBackup:
	// The loading circle is hidden before parsing, on success and on failure alike.
	Loading.Instance.SetShow(false, LoadingType.Circle);	
	Ack_DataBackup Deseriale_ADB = JsonReader.Deserialize<Ack_DataBackup>(resJson);
	if(Deseriale_ADB.success == true) {

		// While the shop, item shop or daily mission popup is current, no notice opens and the
		// result goes unreported.
		if(Popup_Manager.INSTANCE.popup_index != (int)POPUP_TYPE.SHOP && Popup_Manager.INSTANCE.popup_index != (int)POPUP_TYPE.ITEM_SHOP && Popup_Manager.INSTANCE.popup_index != (int)POPUP_TYPE.DAILYMISSION){
			Popup_Manager.INSTANCE.popup_index = (int)POPUP_TYPE.NOTICE;
			Popup_Manager.INSTANCE.popup_list [(int)POPUP_TYPE.NOTICE].GetComponent<NoticePop> ().notice_setting(TableDataManager.Instance.GetLocalizeText(192));
			Popup_Manager.INSTANCE.Popup_Push ();
		}
		

	}else{


		if(Popup_Manager.INSTANCE.popup_index != (int)POPUP_TYPE.SHOP && Popup_Manager.INSTANCE.popup_index != (int)POPUP_TYPE.ITEM_SHOP && Popup_Manager.INSTANCE.popup_index != (int)POPUP_TYPE.DAILYMISSION){
			Popup_Manager.INSTANCE.popup_index = (int)POPUP_TYPE.NOTICE;
			Popup_Manager.INSTANCE.popup_list [(int)POPUP_TYPE.NOTICE].GetComponent<NoticePop> ().notice_setting(TableDataManager.Instance.GetLocalizeText(193) + "1013");
			Popup_Manager.INSTANCE.Popup_Push ();
		}
		

	}
	break;
case Req_Type.userDataRestore:
	Loading.Instance.SetShow(false, LoadingType.Circle);
	Ack_DataRestore Deseriale_ADR = DataManager.Deserialize<Ack_DataRestore>(resJson);
	
	// A null detail counts as failure even when success is true, because detail holds the backup
	// to decode.
	if(Deseriale_ADR.success == true && Deseriale_ADR.detail != null) { 
		Native_Brige.SetUUID(_uuid);
		
		string decode64 = Encoding.UTF8.GetString(Encrypt.DecryptByteArray(Convert.FromBase64String(Deseriale_ADR.detail)));
		// The whole GameData is replaced here, so the saving and refresh steps below must run
		// after this line to see restored values.
		GameManager.Instance.m_GameData = JsonReader.Deserialize<GameData>(decode64);

		GameManager.Instance.m_GameData.SaveData_PlayerPrefs(false);

		if(GameManager.Instance.m_GameData.AdsFreeChk == true){
			AdMob_Manager.Instance.AdMob_Banner_Destory ();
		}
		
		// Stage items, world map and car port are reinitialized from the new data before the
		// notice opens.
		StageItemManager.Instance.Init();

		UI_WorldMap.Instance.MyDataSetting();
		CarPortManager.Instance.MyFoodTruckSetting ();

			Popup_Manager.INSTANCE.popup_index = (int)POPUP_TYPE.NOTICE;
			Popup_Manager.INSTANCE.popup_list [(int)POPUP_TYPE.NOTICE].GetComponent<NoticePop> ().notice_setting(TableDataManager.Instance.GetLocalizeText(195));
			Popup_Manager.INSTANCE.Popup_Push ();
	}else{

			Popup_Manager.INSTANCE.popup_index = (int)POPUP_TYPE.NOTICE;
			Popup_Manager.INSTANCE.popup_list [(int)POPUP_TYPE.NOTICE].GetComponent<NoticePop> ().notice_setting(TableDataManager.Instance.GetLocalizeText(196) + "1023");
			Popup_Manager.INSTANCE.Popup_Push ();
	}
	break;
		}
	}

	public void GameQuit()
	{
		Native_Brige.Application_Quit();
	}
}
