/*
 * Stands in for a network opponent in PVP matches. While a real match runs, it records each packet
 * with a timestamp. It stores each recording under a play type and one of ten slots, both in
 * SecurityPlayerPrefs and as a text file. Later it replays a recording by parsing the packets into
 * Request objects, rewriting the identity and end-of-match ones, and queueing them for callers
 * that poll isMessageExist and GetReceivedRequest. MatchMake starts the Recode and Play
 * coroutines, which share the isPlaying flag and end together when it or PVP_Manager.isPlayingPVP
 * goes false. Initialize must run before any Load.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jewel.Net;
using Jewel.Net.Packet;
using Google.ProtocolBuffers;

namespace Jewel.Net {

	public class GhostPlayManager : MonoBehaviour {

		/// <summary>
		/// Packets of the match being recorded, each stamped with RecodeTime; RecodeMessage fills
		/// it, and Recode clears it when it starts and after a save.
		/// </summary>
		private List<GhostPlayPacketData> newRecodeData;
		/// <summary>
		/// Seconds since Recode saw the match start, advanced once per frame in Recode's loop.
		/// </summary>
		private float RecodeTime = 0f;

		/// <summary>
		/// Recordings in memory, keyed PlayType * 10 + slot; for example play type 2, slot 3 gives
		/// key 23.
		/// </summary>
		private Dictionary<int, GhostPlayData> LoadedData = new Dictionary<int, GhostPlayData>();
		/// <summary>
		/// Last replayed account, finish, result and rematching request per op code, kept so
		/// RecodeMessage can resend them when an error packet asks for a re-request.
		/// </summary>
		private Dictionary<Packet.OpCodes, Request> LastLoadedRequestDict = new Dictionary<OpCodes, Request>(new OpCodeComparer());

		/// <summary>
		/// Requests waiting for the game to pick up through GetReceivedRequest; Play, MatchMake's
		/// module handlers and RecodeMessage all add to it.
		/// </summary>
		private Queue<Request> ReceivedRequests = new Queue<Request>();

		/// <summary>
		/// Pref key for one recording; the arguments are the play type number and the slot.
		/// </summary>
		private const string kGhostPlayDataFormat = "GhostPlayData_{0}_{1}";
		private const string kLogFormat = "[Ghost] : {0}";
		/// <summary>
		/// Set when a replayed finish packet had EarlyStop; while true, recorded finish, result and
		/// rematching packets are dropped. Play resets it.
		/// </summary>
		private bool isEarlyEndLoaded = false;

		/// <summary>
		/// Both coroutine loops run only while this is true; MatchMake sets it and ForceRelease
		/// clears it.
		/// </summary>
		public bool isPlaying = false;
		/// <summary>
		/// Raised by Play once a recording has loaded, just before the replay starts.
		/// </summary>
		public event Action OnStart;



		#region Occupation
		

		/// <summary>
		/// Created by MatchMake for Occupation matches; its OnRelease handler sets this back to
		/// null.
		/// </summary>
		public GhostPlayOccupationModule OccupationModule { get; private set; }
		#endregion

		
		/// <summary>
		/// Display names for fake opponents; ReplaceFakeAccountInfo picks one with Random.Range(0,
		/// 50), so it relies on the array holding 50 entries.
		/// </summary>
		public readonly string[] NameBook = new string[]{
			"TemikaWalburn",
			"AngelinaSlemp",
			"OdisCandler",
			"TrudyMongillo",
			"ToccaraMcbain",
			"VikiTillery",
			"JamiOquinn",
			"MittieBuske",
			"AngiePrentiss",
			"ShonaWattley",
			"LueBreeze",
			"MarissaGreenwell",
			"JoesphHoliday",
			"BretStoltzfus",
			"LenitaMiddendorf",
			"LorileeIrby",
			"KarolynNance",
			"HarlandRand",
			"TakakoFenn",
			"ValentineAltom",
			"ChaeSeabaugh",
			"LucienDowns",
			"CamillaTennyson",
			"KarimaGoehring",
			"EugenioLuppino",
			"ErmaFowles",
			"TamikoLivengood",
			"DenyseBrowning",
			"GwenFondren",
			"FlorrieJuhasz",
			"BurmaReny",
			"HymanFagin",
			"AlannaAbernathy",
			"CherriMattei",
			"DeanBankhead",
			"DeborahMucci",
			"ShantelleHassinger",
			"MelonieChristenson",
			"JoanSebring",
			"OlenMealey",
			"TamishaHorvath",
			"BradCampa",
			"FaySweeting",
			"VivianaAmbrosio",
			"ShawndaMahone",
			"KristineRemo",
			"MeredithAshcraft",
			"KelleeGoto",
			"JanelKrogh",
			"LinneaShirkey"
		};

		#region Singleton
		private GhostPlayManager() { }

		public bool isInitialized { get; private set; }

		public int GhostCount { get; private set; }

		private static GhostPlayManager instance;
		/// <summary>
		/// Returns the cached manager or, failing that, adopts the only one in the scene and
		/// renames its object. When there are several, it destroys them all and then builds a new
		/// one on its own GameObject. Only that newly built object is marked DontDestroyOnLoad.
		/// </summary>
		public static GhostPlayManager Instance {
			get {
				if (instance == null) {
					var managers = FindObjectsOfType<GhostPlayManager> ();
					if (managers.Length != 0) {
						if (managers.Length == 1) {
							instance = managers [0];
							instance.gameObject.name = typeof(GhostPlayManager).Name;
							return instance;
						}
						Debug.LogError ("Multiple Manager Found. Destory All.");
						foreach (var m in managers) {
							Destroy (m.gameObject);
						}
					}
					var go = new GameObject (typeof(GhostPlayManager).Name);
					instance = go.AddComponent<GhostPlayManager> ();
					DontDestroyOnLoad (go);
				}
				return instance;
			}
		}

		/// <summary>
		/// Awake runs when the component is added, so a manager built by Instance is already
		/// initialized when it is returned.
		/// </summary>
		void Awake() {
			instance = this;
			Initialize ();
		}
		#endregion

		#region Initialize
		/// <summary>
		/// Defaults must be written before LoadAllPlayData reads the prefs back. MatchMake repeats
		/// this call when the flag is still false.
		/// </summary>
		private void Initialize() {
			LoadDefaultData ();
			LoadAllPlayData ();
			isInitialized = true;
		}

		//Load default data from GameManager and write it to the prefs.
		private void LoadDefaultData() {
			// Each start overwrites slot i of modes 1 to 3 with the bundled text. LoadAllPlayData
			// reads only slots 0 to 9.
			for (int i = 0; i < GameManager.Instance.GHOST_1_.Length; i++) {
				SecurityPlayerPrefs.SetString(string.Format (kGhostPlayDataFormat, 1, i), GameManager.Instance.GHOST_1_ [i].text);
			}
			for (int i = 0; i < GameManager.Instance.GHOST_2_.Length; i++) {
				SecurityPlayerPrefs.SetString(string.Format (kGhostPlayDataFormat, 2, i), GameManager.Instance.GHOST_2_ [i].text);
			}
			for (int i = 0; i < GameManager.Instance.GHOST_3_.Length; i++) {
				SecurityPlayerPrefs.SetString(string.Format (kGhostPlayDataFormat, 3, i), GameManager.Instance.GHOST_3_ [i].text);
			}
		}

		//Load all data from the prefs to Ram
		private void LoadAllPlayData() {
			
			// Scans modes 1 to 3 and slots 0 to 9; an empty or missing pref is skipped.
			for (int mode = 1; mode <= 3; mode++) {
				for (int index = 0; index < 10; index++) {
					string data = SecurityPlayerPrefs.GetString(string.Format(kGhostPlayDataFormat, mode, index), string.Empty);
					if (string.IsNullOrEmpty (data)) {
						continue;
					}
					GhostPlayData ghostData = null;
					// Text that fails to parse is logged and that slot is skipped.
					try {
						ghostData = JsonUtility.FromJson<GhostPlayData>(data);
					} catch (Exception) {
						UnityEngine.Debug.LogError ("[Ghost]Data Convert Fail in "+(PVP_Manager.PVPType)mode + index);
						continue;
					}
					// The key comes from the index and PlayType stored inside the JSON, not from
					// the pref key it was read from. A later text with the same inner values
					// replaces an earlier one.
					LoadedData[ghostData.index + ghostData.PlayType * 10] = ghostData;
				}
			}
			LOG ("Loaded : {0}", LoadedData.Count);
		}

		#endregion

		/**<summary>
		 * Load data. recursive. 
		 * <code>
		 * key of data = (int)PVP_Manager.PVPType * 10 + dataNum(=[0, 9]).
		 * </code>
		 * 1. index != -1 and data of that index exists --> that data.
		 * 2. forceLoad == false --> data of the playing type, starting from a random dataNum.
		 * 3. nothing found and forceLoad == false --> retry with forceLoad = true.
		 * </summary>
		 * <param name="playingType">Playing type of data. CharacterBattle or TimeScore or Occupation.</param>
		 * <param name="forceLoad">Force Load.</param>
		 * <param name="index">if index not -1, must load data that correspond index.</param>
		 * <returns> Data Saved(List&lt;GhostPlayPacketData&gt;)</returns>
		 */
		private List<GhostPlayPacketData> Load(PVP_Manager.PVPType playingType, bool forceLoad = false, int index = -1) {
			GhostPlayData selectedData = null;
			// An explicit index takes that exact slot and ignores SavedTime.
			if (index != -1 && LoadedData.TryGetValue (index + (int)playingType * 10, out selectedData)) {
				LOG("Selected Data : time = {0},{1}", selectedData.SavedTime, selectedData.index);
				return selectedData.DataList;
			}
			
			// A random starting slot varies the chosen recording. With randomStart 7, slots are
			// tried in the order 7, 8, 9, 0, …, 6 and the first match is used.
			int randomStart = UnityEngine.Random.Range(0, 10);
			for (int i = 0; i < 10; i++) {
				if (LoadedData.TryGetValue ((i + randomStart) % 10 + (int)playingType * 10, out selectedData)) {
					// A recording qualifies when its SavedTime is earlier than the current UTC
					// time.
					if(!forceLoad && (selectedData.SavedTime.AddDays(0) < DateTime.UtcNow)){
						LOG ("Selected Data : time = {0},{1}", selectedData.SavedTime, selectedData.index);
						return selectedData.DataList;
					}
				}
			}
			if (!forceLoad) {
				return Load (playingType, true, -1);
			}
			Debug.LogError ("[Ghost]CANNOT Found Loaded Data.");
			return null;
		}

		/**<summary>
		 * Save data to the prefs and to a file under persistentDataPath.
		 * <code>
		 * key of data = (int)PVP_Manager.PVPType * 10 + dataNum.
		 * </code>
		 * The data's own dataNum is kept while that slot is free; otherwise a free dataNum is picked
		 * at random, or any dataNum when none is free.
		 * </summary>
		 */
		private void Save(GhostPlayData data, PVP_Manager.PVPType plaingType) {
			// Starts with all slots 0 to 9 as free and removes every slot already used by this
			// play type.
			List<int> emptyIndex = new List<int> ();
			for (int i = 0; i < 10; i++) {
				emptyIndex.Add (i);
			}
			foreach (var d in LoadedData) {
				if (d.Value.PlayType == (int)plaingType) {
					emptyIndex.Remove (d.Value.index);
				}
			}

			// The data's own index is kept if its slot is free. Otherwise a free slot is picked at
			// random; for example, with 0 to 2 used, one of 3 to 9 is chosen. When all ten are
			// used, a random slot is overwritten.
			int savingIndex = data.index;
			if (!emptyIndex.Contains (savingIndex) && emptyIndex.Count > 0) {
				int randomIndex = UnityEngine.Random.Range (0, emptyIndex.Count);
				savingIndex = emptyIndex [randomIndex];
			} else if (!emptyIndex.Contains (savingIndex)) {
				savingIndex = UnityEngine.Random.Range (0, 10);
			}
			// Writing the slot back keeps the dictionary key, the JSON index and the pref key in
			// agreement.
			data.index = savingIndex;
			LoadedData [savingIndex + (int)plaingType * 10] = data;
			string dataText = JsonUtility.ToJson (data);
			SecurityPlayerPrefs.SetString (string.Format (kGhostPlayDataFormat, (int)plaingType, savingIndex), dataText);
			LOG ("SavedData : -{0}-",dataText);
			// SaveFile writes only when the file doesn't exist yet, so a later save to the same
			// slot updates the prefs but not the file.
			SaveFile (dataText, (int)plaingType, savingIndex);
		}

		#region GhostPlayer Playing
		//Set GameManager's Opponent data.
		private IEnumerator Play() {
			//wait until Something On GameMatched
			ReceivedRequests.Clear ();
			// Drops state left over from the previous match before the new replay starts.
			LastLoadedRequestDict.Clear ();
			isEarlyEndLoaded = false;
			yield return new WaitForSeconds (1f);
			// The play type is read after the one-second wait.
			var loadedData = Load (PVP_Manager.Instance.PlayingType);
			if (loadedData == null) {
				LOG ("LoadFail. LoadedData is null");
				yield break;
			}
			if (OnStart != null) {
				OnStart ();
			}
			// Replay clock in seconds. A packet is released once its recorded TimeStamp is below
			// t, at most one per frame, so packets recorded close together come out on consecutive
			// frames.
			float t = 0f;
			var e = loadedData.GetEnumerator ();
			bool dataExist = e.MoveNext ();
			while (PVP_Manager.Instance.isPlayingPVP && isPlaying) {
				if (dataExist && e.Current.TimeStamp < t) {
					// ReplaceRequest returns null for packets that must not reach the game, and
					// those are not queued.
					var req = ReplaceRequest (Request.ParseFrom (e.Current.Data));
					if (req != null) {
						ReceivedRequests.Enqueue (req);
					}
					dataExist = e.MoveNext ();
				}
				// When a live HP (CharacterBattle) or JamCount (Occupation) reaches zero, the
				// match end is made up. A finish packet with EarlyStop true goes out if the
				// opponent lost, false if it won, followed by a result. Then, after a random whole
				// 0 to 4 seconds, a rematch refusal is sent and the replay stops.
				switch (PVP_Manager.Instance.PlayingType) {
				case PVP_Manager.PVPType.CharacterBattle:
					if (PVP_Manager.Instance.OpponentPVPData != null && PVP_Manager.Instance.OpponentPVPData.isEventAvailable && PVP_Manager.Instance.OpponentPVPData.NowHP <= 0) {
						//	Opponent LOSE
						ReceivedRequests.Enqueue (MakeFakeEarlyEnd ());
						ReceivedRequests.Enqueue (MakeFakeResult ());
						yield return new WaitForSeconds (UnityEngine.Random.Range (0, 5));
						ReceivedRequests.Enqueue (MakeFakeRematchingInfo ());
						yield break;
					} else if (PVP_Manager.Instance.MyPVPData != null && PVP_Manager.Instance.MyPVPData.isEventAvailable && PVP_Manager.Instance.MyPVPData.NowHP <= 0) {
						//	Opponent WIN
						ReceivedRequests.Enqueue (MakeFakeEarlyEnd (false));
						ReceivedRequests.Enqueue (MakeFakeResult ());
						yield return new WaitForSeconds (UnityEngine.Random.Range (0, 5)); //Matching does not required immediate respond.
						ReceivedRequests.Enqueue (MakeFakeRematchingInfo ());
						yield break;
					}
					break;
				case PVP_Manager.PVPType.Occupation:
					if (PVP_Manager.Instance.OpponentPVPData != null && PVP_Manager.Instance.OpponentPVPData.isEventAvailable && PVP_Manager.Instance.OpponentPVPData.JamCount <= 0) {
						//	Opponent LOSE
						Debug.Log ("FakeEarlyEnd :: Occupation");
						ReceivedRequests.Enqueue (MakeFakeEarlyEnd ());
						ReceivedRequests.Enqueue (MakeFakeResult ());
						yield return new WaitForSeconds (UnityEngine.Random.Range (0, 5));
						ReceivedRequests.Enqueue (MakeFakeRematchingInfo ());
						// In Occupation the module is released as well, since its turns would
						// otherwise keep feeding the queue.
						OccupationModule.ForceRelease();
						yield break;
					} else if (PVP_Manager.Instance.MyPVPData != null && PVP_Manager.Instance.MyPVPData.isEventAvailable && PVP_Manager.Instance.MyPVPData.JamCount <= 0) {
						//	Opponent WIN
						Debug.Log ("FakeEarlyEnd :: Occupation");
						ReceivedRequests.Enqueue (MakeFakeEarlyEnd (false));
						ReceivedRequests.Enqueue (MakeFakeResult ());
						yield return new WaitForSeconds (UnityEngine.Random.Range (0, 5)); //Matching does not required immediate respond.
						ReceivedRequests.Enqueue (MakeFakeRematchingInfo ());
						OccupationModule.ForceRelease ();
						yield break; 
					}
					break;
				default:
					break;
				}
				// The clock advances after the frame yield, so the first check runs at t = 0.
				yield return null;
				t += Time.deltaTime;
			}
		}



		#endregion
		private IEnumerator Recode() {
			if (newRecodeData == null) {
				newRecodeData = new List<GhostPlayPacketData> ();
			}
			// Packets logged since the last recording (a discarded one, or a match that was not
			// recorded) are dropped together with the clock.
			newRecodeData.Clear ();
			RecodeTime = 0f;
			PVP_Manager.PVPType playingType = PVP_Manager.Instance.PlayingType;
			// MatchMake starts the recorder a second before the match itself (Play's OnStart).
			yield return new WaitUntil (() => PVP_Manager.Instance.isPlayingPVP);
			while (PVP_Manager.Instance.isPlayingPVP && isPlaying) {
				yield return null;
				RecodeTime += Time.deltaTime;
			}

			//Ignore Saving
			if (newRecodeData.Count < 20 || PVP_Manager.Instance.PlayingType == PVP_Manager.PVPType.Occupation) {
				LOG ("Data is very short. ignore data saving");
				yield break;
			}
			// Slot 0 is only a preference; Save moves the recording to a free slot when 0 is
			// taken.
			GhostPlayData playData = new GhostPlayData () {
				DataList = newRecodeData.ToList (),
				PlayType = (int)playingType,
				index = 0,
				SavedTime = DateTime.UtcNow
			};
			LOG ("321 : play data = <index : {0},time : {1}, count : {2}>", playData.index, playData.SavedTime, playData.DataList.Count);
			Save (playData, playingType);
			newRecodeData.Clear ();
		}
		/// <summary>
		/// Replaces the request. Fake player's data to client's playing type. (Showing on GameManager)
		/// </summary>
		/// <returns>The request.</returns>
		/// <param name="request">Request.</param>
		/// <param name="forceGet"> If true, return Request regardless of earlyStop.</param>
		private Request ReplaceRequest(Request request, bool forceGet = false) {
			LOG("Request.OpCode : " + request.OperatorCode);

			Request returnValue = null;
			bool skip = false;
			// Account info gets a fake identity unless forceGet is set, and start packets pass
			// unchanged. A finish packet whose EarlyStop is set causes it, and the result and
			// rematching that follow, to be dropped, because Play makes its own. Other packets
			// pass through, except in Occupation, where the module supplies turns instead.
			switch (request.OperatorCode) {
			case OpCodes.kExChangeAccountInfo:
				returnValue = forceGet ? request : ReplaceFakeAccountInfo (request);
				// The stored copy is the rewritten one. A resend with forceGet returns it as-is,
				// so the opponent keeps the same fake name.
				LastLoadedRequestDict [returnValue.OperatorCode] = returnValue;
				break;
			case OpCodes.kStartGame:
				returnValue = request;
				break;
			case OpCodes.kFinishGame:
				//Must Insert manual Result Request.
				isEarlyEndLoaded = request.FinishGameInfo.EarlyStop;
				skip = isEarlyEndLoaded;
				returnValue = ReplaceFinishGame (request);
				LastLoadedRequestDict [returnValue.OperatorCode] = returnValue;
				break;
			case OpCodes.kExChangeResult:
				skip = isEarlyEndLoaded;
				returnValue = ReplaceFakeResult (request);
				LastLoadedRequestDict [returnValue.OperatorCode] = returnValue;
				break;
			case OpCodes.kReMatching:
				skip = isEarlyEndLoaded;
				returnValue = ReplaceFakeRematchingInfo (request);
				LastLoadedRequestDict [returnValue.OperatorCode] = returnValue;
				break;
			default:
				returnValue = PVP_Manager.Instance.PlayingType == PVP_Manager.PVPType.Occupation ? null : request;
				break;

			}
			// forceGet overrides the early-end skip so re-requested packets are always delivered.
			if (skip && !forceGet) {
				return null;
			}
			return returnValue;
		}
		#region ReplaceRequest collection : to Fake

		/// <summary>
		/// The winner is decided from the live PVP data, not the recording. The comparison is
		/// strict, so a tie gives the win to the local player; equal HP of 30 and 30, for example,
		/// names MyData.ParticipantID.
		/// </summary>
		private Request ReplaceFakeResult(Request request) {
			bool opponentWin = false;
			var builder = request.ResultInfo.ToBuilder ();
			var opponentData = PVP_Manager.Instance.OpponentPVPData;
			var MyData = PVP_Manager.Instance.MyPVPData;
			switch (PVP_Manager.Instance.PlayingType) {
			case PVP_Manager.PVPType.CharacterBattle:
				opponentWin = (opponentData.NowHP) > (MyData.NowHP);
				break;
			case PVP_Manager.PVPType.TimeScore:
				opponentWin = (opponentData.Score) > (MyData.Score);
				break;
			case PVP_Manager.PVPType.Occupation:
				opponentWin = (opponentData.JamCount) > (MyData.JamCount);
				break;
			};

			builder.SetWinnerParticipantId (opponentWin ? opponentData.ParticipantID : MyData.ParticipantID);
			var rbuilder = request.ToBuilder ();
			rbuilder.SetResultInfo (builder.Build ());
			return rbuilder.Build ();
		}
		/// <summary>
		/// Builds a fake opponent with a random name, random win and loss counts, and a character
		/// from the first four table entries. The play count is their sum; for example, 7 wins and
		/// 12 losses give 19.
		/// </summary>
		private Request ReplaceFakeAccountInfo(Request request) {
			var accountInfo = request.AccountInfo.ToBuilder ();
			accountInfo.SetAccountGoogleName (NameBook [UnityEngine.Random.Range (0, 50)]);
			accountInfo.SetAccountParticipantId (new Guid ().ToString ());
			accountInfo.SetAccountVersion (Application.version);
			accountInfo.SetTotalLoseCount (UnityEngine.Random.Range (0, 20));
			accountInfo.SetTotalWinCount (UnityEngine.Random.Range (0, 20));
			accountInfo.SetTotalPlayCount (accountInfo.TotalWinCount + accountInfo.TotalLoseCount);
			var charData = Singleton<TableDataManager>.Instance.m_characters [UnityEngine.Random.Range (0, 4)];
			accountInfo.SetEquipCharacterInfo (Character.ConverToCharacter (charData).ToCharacterInfo ());
			var rbuilder = request.ToBuilder ();
			rbuilder.SetAccountInfo (accountInfo.Build ());
			return rbuilder.Build ();
		}

		/// <summary>
		/// Overwrites the recorded totals with the live opponent's score, HP and gem count and
		/// clears EarlyStop, so the game sees a normal finish that matches the board.
		/// </summary>
		private Request ReplaceFinishGame(Request request) {
			var opponentData = PVP_Manager.Instance.OpponentPVPData;

			var builder = request.FinishGameInfo.ToBuilder ();
			builder.SetEarlyStop (false);
			builder.SetTotalScore (opponentData.Score);
			builder.SetTotalHp (opponentData.NowHP);
			builder.SetTotalGemCount (opponentData.JamCount);

			var rbuilder = request.ToBuilder ();
			rbuilder.SetFinishGameInfo (builder.Build ());
			return rbuilder.Build ();
		}
		/// <summary>
		/// Always declines the rematch.
		/// </summary>
		private Request ReplaceFakeRematchingInfo(Request request) {
			var message = RematchingInfo.CreateBuilder ();
			message.SetAcceptRematching (false);
			var rbuilder = request.ToBuilder ();
			rbuilder.SetRematchingInfo (message.Build ());
			return rbuilder.Build ();
		}
		/// <summary>
		/// earlystop is true when the opponent lost and false when it won, as the callers in Play
		/// and MatchMake pass it.
		/// </summary>
		private Request MakeFakeEarlyEnd(bool earlystop = true) {
			var opponentData = PVP_Manager.Instance.OpponentPVPData;

			var builder = FinishGameInfo.CreateBuilder ();
			builder.SetEarlyStop (earlystop);
			builder.SetTotalScore (opponentData.Score);
			builder.SetTotalHp (opponentData.NowHP);
			builder.SetTotalGemCount (opponentData.JamCount);
			var rbuilder = Request.CreateBuilder ();
			rbuilder.SetOperatorCode (OpCodes.kFinishGame);
			rbuilder.SetFinishGameInfo (builder.Build ());
			return rbuilder.Build ();
		}

		/// <summary>
		/// Builds a result from scratch with the same winner rule as ReplaceFakeResult.
		/// </summary>
		private Request MakeFakeResult() {
			bool opponentWin = false;
			var opponentData = PVP_Manager.Instance.OpponentPVPData;
			var MyData = PVP_Manager.Instance.MyPVPData;
			switch (PVP_Manager.Instance.PlayingType) {
			case PVP_Manager.PVPType.CharacterBattle:
				opponentWin = (opponentData.NowHP) > (MyData.NowHP);
				break;
			case PVP_Manager.PVPType.TimeScore:
				opponentWin = (opponentData.Score) > (MyData.Score);
				break;
			case PVP_Manager.PVPType.Occupation:
				opponentWin = (opponentData.JamCount) > (MyData.JamCount);
				break;
			};
			var builder = ResultInfo.CreateBuilder ();
			builder.SetWinnerParticipantId (opponentWin ? opponentData.ParticipantID : MyData.ParticipantID);
			var rbuilder = Request.CreateBuilder ();
			rbuilder.SetOperatorCode (OpCodes.kExChangeResult);
			rbuilder.SetResultInfo (builder.Build ());
			return rbuilder.Build ();
		}
		private Request MakeFakeRematchingInfo() {
			var message = RematchingInfo.CreateBuilder ();
			message.SetAcceptRematching (false);
			var rbuilder = Request.CreateBuilder ();
			rbuilder.SetOperatorCode (OpCodes.kReMatching);
			rbuilder.SetRematchingInfo (message.Build());
			return rbuilder.Build ();
		}
		#endregion
		/// <summary>
		/// Called This Function in GameManager.MakeGameRoom().
		/// </summary>
		public void MatchMake() {
			// Initialization is guarded here too, since MatchMake may run before Awake has
			// finished a load.
			if (!isInitialized) {
				Initialize ();
			}

			isPlaying = true;
			// Occupation matches use an AutoPlayManager, added with a match priority list when
			// none exists, plus a new occupation module. The module's events feed the request
			// queue, and these matches start Play only. Other types start Recode and Play in the
			// same frame.
			if (PVP_Manager.Instance.PlayingType == PVP_Manager.PVPType.Occupation) {
				if (AutoPlayManager.Instance == null) {
					var auto = Instance.gameObject.AddComponent<AutoPlayManager> ();
					auto.MatchPriority = new List<ItemType> {
						ItemType.CondItem_Last,
						ItemType.Rainbow,
						ItemType.Line_C,
						ItemType.Bomb,
						ItemType.Line_X,
						ItemType.Line_Y,
						ItemType.Butterfly
					};
				}
				OccupationModule = Instance.gameObject.AddComponent<GhostPlayOccupationModule> ();

				// When the module ends the game, the finish, result and rematch refusal are queued
				// together, with no delay.
				OccupationModule.OnGameEnd += () => {
					ReceivedRequests.Enqueue (MakeFakeEarlyEnd (false));
					ReceivedRequests.Enqueue (MakeFakeResult ());
					ReceivedRequests.Enqueue (MakeFakeRematchingInfo ());
				};
				OccupationModule.OnAutoTurnEnded += (Request request) => {
					ReceivedRequests.Enqueue (request);
				};
				OccupationModule.OnRelease += () => {
					OccupationModule = null;
				};
				OccupationModule.Init ();
				StartCoroutine (Play ());
			} else {
				StartCoroutine (Recode ());
				StartCoroutine (Play ());
			}
		}

		/// <summary>
		/// Ends both loops on their next check. Recode then tries to save what it has.
		/// </summary>
		public void ForceRelease() {
			Debug.Log ("[GPM] :ForceRelease ");
			isPlaying = false;
		}
		/// <summary>
		/// Starts recording when cheat mode is on.
		/// </summary>
		public void Develop_StartRecode() {
			if (GameManager.Instance.isCheatModeOn) {
				isPlaying = true;
				StartCoroutine (Recode ());
			}
		}
		/// <summary>
		/// Add Request Data to recodeList. this function called in GameRoomManager.
		/// </summary>
		/// <param name="request">Request.</param>
		public void RecodeMessage(Request request) {
			var data = new GhostPlayPacketData ()
			{ 
				Data = request.ToByteArray (),
				TimeStamp = RecodeTime
			};
			if (newRecodeData == null) {
				newRecodeData = new List<GhostPlayPacketData> ();
			}
			newRecodeData.Add (data);
			if (OccupationModule != null) {
				OccupationModule.Receive (request);
			}

			// For an error packet that asks for re-requests, each listed op code with a remembered
			// replay is queued again through ReplaceRequest with forceGet.
			if (request.OperatorCode == OpCodes.kHasError && request.ErrorInfo.UseReRequest) {
				for (int i = 0; i < request.ErrorInfo.ReRequestCodeCount; i++) {
					OpCodes opCode = request.ErrorInfo.ReRequestCodeList [i];
					if (LastLoadedRequestDict.ContainsKey (opCode)) {
						ReceivedRequests.Enqueue (ReplaceRequest (LastLoadedRequestDict[opCode], true));
					}
					LOG ("ERROR HANDLE : " + opCode);
				}
			}
		}
		#region external Connection
		/// <summary>
		/// Gets the first received request. Use it with isMessageExist.
		/// </summary>
		/// <returns>The received request.</returns>
		public Request GetReceivedRequest() {
			if (!isMessageExist) {
				Debug.LogError ("ERROR. not Message Exist");
				return null;
			}
			return ReceivedRequests.Dequeue ();
		}
		/// <summary>
		/// Determines whether this instance is message exist. Use it with GetReceivedRequest()
		/// </summary>
		public bool isMessageExist {
			get { return ReceivedRequests.Count > 0; }
		}
		#endregion
		public void LOG(string format, params object[] items) {
			JewelLogger.LOG<GhostPlayManager> (format, items);
		}

		/// <summary>
		/// Any IO exception is logged and otherwise ignored, so the prefs copy stays the only
		/// store.
		/// </summary>
		public void SaveFile(string data, int mode, int index) {
			string path = Application.persistentDataPath + string.Format ("/GhostPlayData_{0}_{1}.txt", mode, index);
			try {
				if (!File.Exists (path)) {
					File.WriteAllText (path, data);
				}
			} catch (Exception e) {
				Debug.Log ("[GPM] : " + e);
			}
		}
	}
}
