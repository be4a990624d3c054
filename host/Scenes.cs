// The headless start: the scenes the engine would load, built in code, and the frame loop with typed
// commands. This file builds the scenes (Splash, Threematch, Editor) as the scene files would hold
// them: objects, the game's components and the references set in the inspector.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Jewel.Net;

static class Scenes
{
    /// <summary>The object the Android activity sends its messages to (onResume, CancelMoreGame...).</summary>
    public const string NativeBridgeName = "Native_Brige";

    static string current;
    static int editorStage;

    /// <summary>The first scene, built directly (no scene before it); the editor opens editorStage.</summary>
    public static void Start(string name, int stage)
    {
        current = null;
        editorStage = stage;
        Build(name);
    }

    /// <summary>Engine.SceneBuilder: builds the named scene and wakes it.</summary>
    public static void Build(string name)
    {
        string previous = current;
        current = name;
        switch (name)
        {
            case "Splash": Splash(); break;
            case "Threematch": Threematch(previous == "Editor"); break;
            case "Editor": Editor(); break;
            default: Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings."); break;
        }
    }

    // ---- Splash ----

    static void Splash()
    {
        var scene = new Scene();
        GameObject splash = scene.Root("Splash", typeof(Splash));
        GameObject timechk = scene.Root("Timechk", typeof(Timechk));
        splash.GetComponent<Splash>().timechk = timechk;
        scene.Fill();
        scene.Activate();
    }

    // ---- Threematch ----

    /// <summary>popup_list, by index (Popup_list): object name, the popup's own component, and the
    /// helpers the code fetches from it (Parent_Pop on parent popups, Child_Pop on child popups).</summary>
    static readonly (string name, Type[] components)[] Popups =
    {
        ("Daily_Reward", new[] { typeof(DailyRewardPop), typeof(Parent_Pop) }),
        ("OptionPop", new[] { typeof(OptionPop), typeof(Parent_Pop) }),
        ("ShopPop", new[] { typeof(ShopPop), typeof(Parent_Pop) }),
        ("Game_ResultPop", new[] { typeof(GameResultPop), typeof(Child_Pop), typeof(Parent_Pop) }),
        ("Game_OverPop", new[] { typeof(GameOverPop), typeof(Child_Pop), typeof(Parent_Pop) }),
        ("infodake", new[] { typeof(GameinfoPop), typeof(Child_Pop) }),
        ("ChallengingMission", new[] { typeof(MissionPop), typeof(Child_Pop) }),
        ("FreeMove_Ad", new[] { typeof(AD_Free), typeof(Child_Pop) }),
        ("Rate", new[] { typeof(Rate), typeof(Child_Pop) }),
        ("special_gift", new[] { typeof(Special_Gift), typeof(Parent_Pop) }),
        ("gamecenter_login", new[] { typeof(Game_Center), typeof(Parent_Pop) }),
        ("GateWay", new[] { typeof(GateWayPop), typeof(Parent_Pop), typeof(Child_Pop) }),
        ("SuperSale", new[] { typeof(SuperSale), typeof(Child_Pop) }),
        ("GameQuit", new[] { typeof(GameQuitPop), typeof(Parent_Pop) }),
        ("gameover", new[] { typeof(GameOverPop), typeof(Child_Pop), typeof(Parent_Pop) }),
        ("ItemBuy", new[] { typeof(ItemBuyPop), typeof(Child_Pop) }),
        ("stageclear", new[] { typeof(StageClearPop), typeof(Parent_Pop) }),
        ("pausepop", new[] { typeof(PausePop), typeof(Parent_Pop) }),
        ("gameresult", new[] { typeof(GameResultPop), typeof(Parent_Pop) }),
        ("FoodTruckInfo", new[] { typeof(TruckInfoPop), typeof(Child_Pop) }),
        ("FoodtruckSale", new[] { typeof(FoodTruckSalePop), typeof(Child_Pop) }),
        ("FoodTruckAlbum", new[] { typeof(TruckAlbumPop), typeof(Parent_Pop) }),
        ("Truck_Album", new[] { typeof(TruckAlbumPop), typeof(Child_Pop), typeof(Parent_Pop) }),
        ("FoodTruckGet", new[] { typeof(BackClickPop), typeof(Child_Pop) }),
        ("reward_truck", new[] { typeof(RewardtruckPop), typeof(Child_Pop) }),
        ("myBestTruck", new[] { typeof(MyBestTruckPop) }),
        ("specialmission", new[] { typeof(SpecialMissionPop), typeof(Parent_Pop) }),
        ("missionreward", new[] { typeof(MissionRewardPop), typeof(Parent_Pop) }),
        ("FoodTruckTutorial1", new[] { typeof(FoodTruckTutorial1) }),
        ("FoodTruckTutorial2", new[] { typeof(FoodTruckTutorial2) }),
        ("FoodTruckTutorial3", new[] { typeof(FoodTruckTutorial3) }),
        ("FoodTruckTutorial4", new[] { typeof(FoodTruckTutorial4) }),
        ("LanguageOption", new[] { typeof(LanguagePop), typeof(Parent_Pop) }),
        ("NoticeList", new[] { typeof(NoticePop), typeof(Parent_Pop) }),
        ("freereward", new[] { typeof(FreeRewardPop), typeof(Parent_Pop), typeof(Child_Pop) }),
        ("specialitem", new[] { typeof(SpecialItemPop), typeof(Parent_Pop) }),
        ("specialitem2", new[] { typeof(SpecialItemPop2), typeof(Parent_Pop) }),
        ("randomboxtruck", new[] { typeof(RandomBoxTruckPop) }),
        ("share", new[] { typeof(SharePop), typeof(Parent_Pop) }),
        ("FoodTruckInfoDetail", new[] { typeof(BackClickPop) }),
        ("FoodTruckInfoEffect", new[] { typeof(BackClickPop) }),
        ("Matching", new[] { typeof(UI_Matching) }),
        ("MatchResult", new[] { typeof(UI_MatchResult), typeof(Parent_Pop) }),
        ("Character", new[] { typeof(UI_Character), typeof(Parent_Pop) }),
        ("PurchaseCharacter", new[] { typeof(UI_PurchaseCharacter), typeof(Child_Pop) }),
        ("ADPresent", new[] { typeof(UI_ADPresent) }),
        ("OneButton", new[] { typeof(OneButtonPopup), typeof(Parent_Pop) }),
        ("OneButton2", new[] { typeof(TwoButtonPopup), typeof(Parent_Pop) }),
        ("CheatStage", new[] { typeof(CheatStage), typeof(BackClickPop) }),
    };

    /// <summary>The popup's own component name, as screen shows it.</summary>
    public static string PopupName(int index)
    {
        return index >= 0 && index < Popups.Length ? Popups[index].components[0].Name : "?";
    }

    /// <summary>The managers that sit on their own object in the scene, in the order they wake.</summary>
    static readonly Type[] Managers =
    {
        typeof(MatchManager), typeof(MissionManager), typeof(AbilityManager), typeof(CarPortManager),
        typeof(ObjectPool), typeof(SoundManager), typeof(TableLoadManager), typeof(GPGS_Manager),
        typeof(InAppPurchaser), typeof(IGAWorks_Manager), typeof(FaceBook_Manager), typeof(NetWorkManager),
        typeof(SelreDexRest), typeof(Cheat), typeof(AnimationManager), typeof(AppsFlyerManager),
    };

    /// <summary>The in-stage tutorial pages (TutorialInfo): stage, page, text id. The booster slots
    /// open at the stages of Config.tutorial_item_unlock_stage, each with a page on boosters.</summary>
    static readonly (int stage, int page, int text)[] TutorialPages =
    {
        (9, 0, 29),
        (17, 0, 29),
        (26, 0, 29),
    };

    static void Threematch(bool fromEditor)
    {
        var scene = new Scene();

        // GameManager wakes first: the managers below read it in their Awake.
        GameObject gameManagerObject = scene.Root("GameManager", typeof(GameManager));
        var gameManager = gameManagerObject.GetComponent<GameManager>();
        gameManager.WorldCamera = scene.Child(gameManagerObject, "WorldCamera", typeof(Camera)).GetComponent<Camera>();
        gameManager.MatchCamera = scene.Child(gameManagerObject, "MatchCamera", typeof(Camera)).GetComponent<Camera>();
        gameManager.GHOST_1_ = Resources.LoadAll<TextAsset>("Ghost/1");
        gameManager.GHOST_2_ = Resources.LoadAll<TextAsset>("Ghost/2");
        gameManager.GHOST_3_ = Resources.LoadAll<TextAsset>("Ghost/3");
        gameManager.isPlayFromEditor = fromEditor;
        // A developer build (GAME_CHEAT=1) is the same scene with its cheat mode set.
        gameManager.isCheatModeOn = Environment.GetEnvironmentVariable("GAME_CHEAT") == "1";

        scene.Root("GhostPlayManager", typeof(GhostPlayManager));
        scene.Root("PVP_Manager", typeof(PVP_Manager));

        // The world map: the stage scroll, which StageItemManager builds during loading (the map
        // is switched on for that in GameManager.Start).
        GameObject worldMap = scene.Root("WorldMap");
        gameManager.m_WorldMap = worldMap;
        GameObject stageItemManagerObject = scene.Child(worldMap, "StageItemManager", typeof(StageItemManager));
        var stageItemManager = stageItemManagerObject.GetComponent<StageItemManager>();
        GameObject scroll = scene.Child(stageItemManagerObject, "Scroll View");
        scene.Add(scroll, typeof(UIPanel), typeof(UIScrollView), typeof(SpringPanel));
        scroll.GetComponent<UIPanel>().baseClipRegion = new Vector4(0f, 0f, 720f, 1000f);
        scroll.GetComponent<UIScrollView>().movement = UIScrollView.Movement.Vertical;
        scroll.GetComponent<SpringPanel>().enabled = false;
        GameObject content = scene.Child(scroll, "Content");
        scene.Add(content, typeof(UIWrapContent));
        content.GetComponent<UIWrapContent>().itemSize = 200;
        Set(stageItemManager, "m_Scroll", scroll.GetComponent<UIScrollView>());
        Set(stageItemManager, "m_ContentRoot", content.GetComponent<UIWrapContent>());
        stageItemManager.StageButtonCount = 3;
        stageItemManager.ScrollContainerOrigin = StageRow(scene, stageItemManager.StageButtonCount);

        // The UI: one root per GAMESTATE, the popups, the tutorial overlays.
        GameObject uiRoot = scene.Root("UI Root");
        scene.Add(uiRoot, typeof(UIRoot));
        gameManager.UICamera = scene.Child(uiRoot, "Camera", typeof(Camera)).GetComponent<Camera>();
        GameObject uiWorldMap = scene.Child(uiRoot, "UI_WorldMap", typeof(UI_WorldMap));
        GameObject worldMapUIObject = scene.Child(uiWorldMap, "WorldMapUI", typeof(WorldMapUI));
        GameObject uiThreeMatch = scene.Child(uiRoot, "UI_ThreeMatch", typeof(UI_ThreeMatch));
        GameObject uiPVP = scene.Child(uiRoot, "UI_PVP", typeof(UI_PVP));
        gameManager.m_UIRootInfo = new List<UI_Base>
        {
            scene.Child(uiRoot, "UI_Main", typeof(UI_Main)).GetComponent<UI_Base>(),
            uiWorldMap.GetComponent<UI_Base>(),
            uiThreeMatch.GetComponent<UI_Base>(),
            uiPVP.GetComponent<UI_Base>(),
            scene.Child(uiRoot, "UI_CarPort", typeof(UI_CarPort)).GetComponent<UI_Base>(),
        };
        gameManager.m_UIRootInfo[0].m_GameState = GAMESTATE.Main;
        gameManager.m_UIRootInfo[1].m_GameState = GAMESTATE.WorldMap;
        gameManager.m_UIRootInfo[2].m_GameState = GAMESTATE.ThreeMatch;
        gameManager.m_UIRootInfo[3].m_GameState = GAMESTATE.PVP;
        gameManager.m_UIRootInfo[4].m_GameState = GAMESTATE.CarPort;

        // WorldMapUI shows one group of objects per map mode.
        var worldMapUI = worldMapUIObject.GetComponent<WorldMapUI>();
        Set(worldMapUI, "InternalUIList", new List<WorldMapUI.WorldMapInternalUI>
        {
            new WorldMapUI.WorldMapInternalUI { Type = WorldMapUI.WorldMapState.Stage, Objects = new[] { scene.Child(worldMapUIObject, "StageMode") } },
            new WorldMapUI.WorldMapInternalUI { Type = WorldMapUI.WorldMapState.PVP, Objects = new[] { scene.Child(worldMapUIObject, "PVPMode") } },
        });

        // The map's PVP mode buttons, the mode switch and the new-character badge.
        scene.Child(worldMapUIObject.transform.Find("PVPMode").gameObject, "PVPMap", typeof(PVPMap));
        scene.Child(worldMapUIObject.transform.Find("StageMode").gameObject, "PVPButton", typeof(PVPButton));
        GameObject badge = scene.Child(worldMapUIObject, "CharacterBadge", typeof(SimpleAutoUpdate));
        Set(badge.GetComponent<SimpleAutoUpdate>(), "UpdateInterval", 1f);

        // The match screens: the floating reward box; in PVP the board capture and turn displays.
        scene.Child(uiThreeMatch, "RewardBox", typeof(RewardBox));
        var capture = scene.Child(uiPVP, "BoardCapture", typeof(BoardCapture)).GetComponent<BoardCapture>();
        capture._3DgameCamera = gameManager.MatchCamera;
        capture._uiroot = uiRoot.GetComponent<UIRoot>();
        scene.Child(uiPVP, "TurnDisplayer", typeof(TurnDisplayer));
        scene.Child(uiPVP, "MyTurnDisplayer", typeof(MyTurnDisplayer));

        GameObject popupManagerObject = scene.Child(uiRoot, "Popup_Manager", typeof(Popup_Manager));
        var popupManager = popupManagerObject.GetComponent<Popup_Manager>();
        popupManager.popup_bg = scene.Child(popupManagerObject, "popup_bg");
        scene.Add(popupManager.popup_bg, typeof(UIPanel));
        popupManager.popup_bg.SetActive(false);
        for (int i = 0; i < Popups.Length; i++)
        {
            GameObject popup = scene.Child(popupManagerObject, Popups[i].name, Popups[i].components[0]);
            scene.Add(popup, typeof(UIPanel));
            for (int n = 1; n < Popups[i].components.Length; n++) scene.Add(popup, Popups[i].components[n]);
            popup.GetComponent<UIPanel>().depth = 10 + i * 2;
            popup.SetActive(false);
            popupManager.popup_list.Add(popup);
        }

        // The result popup's star animation hands its keyframes to the popup (ResultStarAni).
        GameObject resultPopup = popupManager.popup_list[(int)Popup_list.gameresult];
        GameObject resultStars = scene.Child(resultPopup, "ResultStars", typeof(ResultStarAni));
        scene.Add(resultStars, typeof(Animation));
        resultStars.GetComponent<ResultStarAni>().m_gameresultpop = resultPopup.GetComponent<GameResultPop>();

        // The PVP result popup has one button per use.
        var matchResult = popupManager.popup_list[42].GetComponent<UI_MatchResult>();
        Set(matchResult, "Buttons", new List<UI_MatchResult.CustomButton>
        {
            new UI_MatchResult.CustomButton { Type = UI_MatchResult.CustomButtonType.Leave },
            new UI_MatchResult.CustomButton { Type = UI_MatchResult.CustomButtonType.Revenge },
            new UI_MatchResult.CustomButton { Type = UI_MatchResult.CustomButtonType.ContinueChallenge },
        });

        GameObject tutorialObject = scene.Child(uiRoot, "TutorialManager", typeof(TutorialManager));
        var tutorial = tutorialObject.GetComponent<TutorialManager>();
        tutorial.List_TutoInfo = new List<TutorialInfo>();
        foreach (var page in TutorialPages)
        {
            var info = scene.Child(tutorialObject, "Stage" + page.stage + "_" + page.page, typeof(TutorialInfo)).GetComponent<TutorialInfo>();
            info.m_Stage = page.stage;
            info.m_Page = page.page;
            info.m_TextTableIndex = page.text;
            tutorial.List_TutoInfo.Add(info);
        }
        scene.Child(uiRoot, "CustomTutorial", typeof(CustomTutorial));
        scene.Child(uiRoot, "Loading", typeof(Loading));

        // The managers, each on its own object.
        foreach (Type manager in Managers) scene.Root(manager.Name, manager);
        GameObject ads = scene.Root("ADManager", typeof(ADManager));
        scene.Child(ads, "AdMob_Manager", typeof(AdMob_Manager));
        scene.Child(ads, "UnityAds_Manager", typeof(UnityAds_Manager));
        GameObject analytics = scene.Root("GoogleAnalytics_Manager", typeof(GoogleAnalytics_Manager));
        analytics.GetComponent<GoogleAnalytics_Manager>().googleAnalytics = scene.Child(analytics, "GAv4", typeof(GoogleAnalyticsV4)).GetComponent<GoogleAnalyticsV4>();
        scene.Root(NativeBridgeName, typeof(Native_Brige));
        scene.Root("AppsFlyerTrackerCallbacks");

        scene.Fill();
        WireAnimationEvents(worldMapUI, popupManager);
        scene.Activate();
    }

    /// <summary>The stage row prefab: its background, the "preparing" board, and count stage buttons.</summary>
    static GameObject StageRow(Scene scene, int count)
    {
        GameObject row = scene.Prefab("StageRow", typeof(ScrollStageItemContainer));
        for (int i = 0; i < count; i++)
        {
            GameObject button = scene.Child(row, "Stage" + (i + 1), typeof(ScrollStageItem));
            button.transform.localPosition = new Vector3((i - 1) * 200f, 0f, 0f);
        }
        return row;
    }

    /// <summary>The clip events the scene's animations carry.</summary>
    static void WireAnimationEvents(WorldMapUI worldMapUI, Popup_Manager popupManager)
    {
        // The gold count-up starts when the reward gold animation ends.
        AnimationClip gold = worldMapUI.dailyrewardgold.GetComponent<Animation>().clip;
        gold.AddEvent(new AnimationEvent { time = gold.length, functionName = "rewardgoldaniend" });
        AnimationClip shopGold = popupManager.popup_list[(int)Popup_list.ShopPop].GetComponent<ShopPop>().dailyrewardgold.GetComponent<Animation>().clip;
        shopGold.AddEvent(new AnimationEvent { time = shopGold.length, functionName = "rewardgoldaniend" });

        // The stage-clear character: the text shows, the character comes down, then the result.
        var stageClear = popupManager.popup_list[(int)Popup_list.stageclear].GetComponent<StageClearPop>();
        AnimationClip clear = stageClear.stageclearcharacter.GetComponent<Animation>().clip;
        clear.SetLength(2f);
        clear.AddEvent(new AnimationEvent { time = 0.5f, functionName = "StageClearTxt_Ani" });
        clear.AddEvent(new AnimationEvent { time = 1.5f, functionName = "StageClearCharacter_Down" });
        clear.AddEvent(new AnimationEvent { time = 2f, functionName = "StageClear_Pop" });

        // The result stars: the popup shows the first one itself at 0.5 s; the clip gives it its
        // effect, then brings in the second and the third, each with its effect.
        AnimationClip stars = popupManager.popup_list[(int)Popup_list.gameresult].GetComponentInChildren<ResultStarAni>(true).GetComponent<Animation>().clip;
        stars.SetLength(2.2f);
        stars.AddEvent(new AnimationEvent { time = 0.6f, functionName = "starEffect" });
        stars.AddEvent(new AnimationEvent { time = 1.2f, functionName = "NextSartAni" });
        stars.AddEvent(new AnimationEvent { time = 1.3f, functionName = "starEffect" });
        stars.AddEvent(new AnimationEvent { time = 1.9f, functionName = "NextSartAni" });
        stars.AddEvent(new AnimationEvent { time = 2f, functionName = "starEffect" });
    }

    // ---- Editor ----

    static readonly string[] DropSpawnRows =
    {
        "DefaultDropSpawn", "FoodDropSpawn", "SpiralDropSpawn", "DonutDropSpawn",
        "TimeBombDropSpawn", "MysterytDropSpawn", "ChameleonDropSpawn", "KeyDropSpawn",
    };

    /// <summary>The palette: one piece for each panel (type, slot, defence) and item (type, colour)
    /// that the stage files use, the focus marker and the drop tool.</summary>
    static readonly (PanelType type, PanelSort sort, int defence)[] PanelPieces =
    {
        (PanelType.Default_Full, PanelSort.Default, -1),
        (PanelType.Jam, PanelSort.Floor, 0),
        (PanelType.EnemyJam, PanelSort.Floor, 0),
    };

    static void Editor()
    {
        var scene = new Scene();
        GameObject editor = scene.Root("EditorManager", typeof(EditorManager));
        editor.GetComponent<EditorManager>().m_Stage = editorStage;
        GameObject palette = scene.Child(editor, "Palette");
        foreach (var piece in PanelPieces)
        {
            var panel = scene.Child(palette, piece.type.ToString(), typeof(PanelComp)).GetComponent<PanelComp>();
            panel.m_PanelType = piece.type;
            panel.m_PanelSort = piece.sort;
            panel.Defence = piece.defence;
        }
        var item = scene.Child(palette, "Normal", typeof(ItemComp)).GetComponent<ItemComp>();
        item.m_ItemType = ItemType.Normal;
        item.m_ColorType = ColorType.Rnd;
        scene.Child(palette, "Focus", typeof(EtcComp)).GetComponent<EtcComp>().m_EtcType = EtcType.Focus;
        scene.Child(palette, "Drop", typeof(DropComp));
        scene.Child(editor, "TextInfo", typeof(Text));
        scene.Child(editor, "EditorField");
        GameObject checks = scene.Child(editor, "CheckGroups");
        GameObject toggleSwitch = scene.Child(checks, "ToggleSwitch", typeof(Toggle));
        toggleSwitch.GetComponent<Toggle>().isOn = true;
        scene.Child(toggleSwitch, "XroY", typeof(Text)).GetComponent<Text>().text = "X";
        foreach (string rowName in DropSpawnRows)
        {
            GameObject row = scene.Child(checks, rowName);
            for (int i = 0; i < 9; i++) scene.Child(row, rowName + i, typeof(Toggle));
        }
        GameObject allChecks = scene.Child(checks, "AllCheckGroups");
        for (var type = EditorManager.TOGGLE_TYPE.DEFAULT; type < EditorManager.TOGGLE_TYPE.NUM; type++)
            scene.Child(allChecks, type.ToString(), typeof(Toggle));
        scene.Fill();
        scene.Activate();
    }

    /// <summary>Sets a field the inspector shows (public or [SerializeField]).</summary>
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>A scene under construction: its root objects stay inactive until Activate, which
    /// wakes them in the order they were made.</summary>
    sealed class Scene
    {
        readonly List<GameObject> roots = new List<GameObject>();
        readonly List<Component> parts = new List<Component>();
        readonly GameObject prefabs;

        public Scene()
        {
            prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
        }

        /// <summary>A root object with the scene's own components on it.</summary>
        public GameObject Root(string name, params Type[] components)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            roots.Add(go);
            Part(go, components);
            return go;
        }

        public GameObject Child(GameObject parent, string name, params Type[] components)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            Part(go, components);
            return go;
        }

        /// <summary>A prefab: kept under the inactive "Prefabs" object, copied by the code.</summary>
        public GameObject Prefab(string name, params Type[] components)
        {
            return Child(prefabs, name, components);
        }

        /// <summary>Components that are not parts of the scene of their own (panels, helpers).</summary>
        public void Add(GameObject go, params Type[] components)
        {
            foreach (var type in components) Placeholders.AddWithHelpers(go, type);
        }

        void Part(GameObject go, Type[] components)
        {
            foreach (var type in components)
            {
                Component c = Placeholders.AddWithHelpers(go, type);
                if (go.transform.root != prefabs.transform) parts.Add(c);
            }
        }

        public void Fill()
        {
            var all = new List<GameObject>(roots);
            all.Add(prefabs);
            Placeholders.Fill(all, parts, prefabs.transform);
        }

        public void Activate()
        {
            foreach (var root in roots) root.SetActive(true);
        }
    }
}
