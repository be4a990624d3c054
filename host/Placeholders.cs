// The headless start: the scenes the engine would load, built in code, and the frame loop with typed
// commands. This file fills what a scene file would have held in its components' serialized fields:
// each unset reference gets a blank placeholder object carrying its type, and the lists the code
// indexes get the entries the scene holds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

static class Placeholders
{
    /// <summary>References the code fills itself (made on first use), so the scene leaves them empty.</summary>
    static readonly HashSet<string> LeftEmpty = new HashSet<string>
    {
        "ScrollStageItem.closeGoldboxInstance",
        "ScrollStageItem.openGoldboxInstance",
        "Board.m_Item",
        "Item.m_Board",
        "EBoard.PanelB_Comp",
        "EBoard.PanelF_Comp",
        "EBoard.PanelUn_Comp",
        "EBoard.PanelUp_Comp",
        "EBoard.PanelT_Comp",
        "EBoard.Item_Comp",
        "EBoard.Etc_Comp",
    };

    /// <summary>Objects the code shows itself when their moment comes: hidden in the scene.</summary>
    static readonly HashSet<string> Hidden = new HashSet<string>
    {
        "Loading.m_Circle",
        "Loading.m_Icon",
        "WorldMapUI.dailyrewardgold",
        "ShopPop.dailyrewardgold",
        "StageClearPop.stageclearcharacter",
        "StageClearCharacter.cleartxt_ani",
        "ScrollStageItemContainer.PrepareBoard",
        "TutorialManager.Root",
        "TutorialManager.Finger",
        "TutorialManager.Arrow",
        "TutorialManager.Btn_Next",
        "TutorialManager.Btn_Skip",
        "CustomTutorial.Root",
        "UI_PVP.DisplayBoardOrigin",
    };

    /// <summary>Prefabs: their placeholder lies under the scene's inactive "Prefabs" object.</summary>
    static readonly HashSet<string> Prefabs = new HashSet<string>
    {
        "StageItemManager.ScrollContainerOrigin",
        "StageItemManager.PlayableStageOrigin",
        "StageItemManager.BreakableStageOrigin",
        "StageItemManager.closeGoldBoxOrigin",
        "StageItemManager.openGoldBoxOrigin",
        "TutorialManager.PF_Mask",
        "MatchManager.PF_Board",
        "MatchManager.PF_Item",
        "UI_ThreeMatch.PF_GoalItem",
        "UI_ThreeMatch.PF_GetMissionItem",
        "UI_ThreeMatch.PF_ScoreText",
        "EditorManager.EBoard_Prefab",
    };

    /// <summary>Where a placeholder lies below its component's object, when not right under it.</summary>
    static readonly Dictionary<string, string> Parents = new Dictionary<string, string>
    {
        { "WorldMapUI.MyGold_Stage", "StageMode" },
        { "WorldMapUI.MyGold_PVP", "PVPMode" },
        { "WorldMapUI.MyStemina", "PVPMode" },
        { "WorldMapUI.SteminaRefillTimer", "PVPMode/SteminaTimer" },
        { "WorldMapUI.supersaletime", "supersaleicon" },
        { "WorldMapUI.missiontime", "missionicon" },
        { "WorldMapUI.freecointime", "freecoin" },
        { "TutorialManager.Finger", "Root" },
        { "TutorialManager.Arrow", "Root" },
        { "TutorialManager.TalkBox", "Root" },
        { "TutorialManager.Btn_Next", "Root" },
        { "TutorialManager.Btn_Skip", "Root" },
        { "TutorialManager.Character", "Root" },
        { "CustomTutorial.TargetText", "Root" },
        // The colour and turn icons share a holder that a PVP mode hides as a whole.
        { "PlayerUI.ColorTypeIcon", "TypeIcon" },
        { "PlayerUI.TurnTypeIcon", "TypeIcon" },
        { "GameOverPop.continueFree_Label", "continueFree" },
        { "GameOverPop.continueAds_Label", "continueAds" },
        { "GameOverPop.continueGold_Price", "continueGold" },
        { "GameOverPop.continueGold_Label", "continueGold" },
    };

    /// <summary>Components the code fetches from a referenced object besides the field's own type.</summary>
    static readonly Dictionary<string, Type[]> FieldHelpers = new Dictionary<string, Type[]>
    {
        { "WorldMapUI.freecoin", new[] { typeof(Animator) } },
        { "WorldMapUI.goldplus", new[] { typeof(ButtonAniManager) } },
        { "WorldMapUI.missionicon", new[] { typeof(ButtonAniManager) } },
        { "WorldMapUI.dailyrewardgold", new[] { typeof(Animation), typeof(dailyrewardgoldani) } },
        { "ShopPop.dailyrewardgold", new[] { typeof(Animation), typeof(dailyrewardgoldani) } },
        { "StageClearPop.stageclearcharacter", new[] { typeof(StageClearCharacter), typeof(Animator), typeof(Animation) } },
        { "TutorialManager.TalkBox", new[] { typeof(UILabel) } },
        { "TutorialManager.Btn_Next", new[] { typeof(UILabel) } },
        { "FoodTruckTutorial1.TalkBox", new[] { typeof(UILabel) } },
        { "FoodTruckTutorial2.TalkBox", new[] { typeof(UILabel) } },
        { "FoodTruckTutorial3.TalkBox", new[] { typeof(UILabel) } },
        { "TutorialManager.PF_Mask", new[] { typeof(UIMask) } },
        { "EditorManager.EBoard_Prefab", new[] { typeof(EBoard) } },
        { "MatchManager.PF_Board", new[] { typeof(Board) } },
        { "MatchManager.PF_Item", new[] { typeof(Item) } },
        { "UI_ThreeMatch.PF_GoalItem", new[] { typeof(GoalItem) } },
        { "UI_ThreeMatch.PF_GetMissionItem", new[] { typeof(UISprite) } },
        { "UI_ThreeMatch.PF_ScoreText", new[] { typeof(UILabel) } },
        { "CustomTutorial.Root", new[] { typeof(UIPanel) } },
        { "UI_PVP.TurnCount", new[] { typeof(ColorContainer) } },
        { "UI_PVP.LeftTimeCounter", new[] { typeof(TweenPosition) } },
        { "UI_PVP.DisplayBoardOrigin", new[] { typeof(UISprite) } },
        { "UI_MatchResult.PlayerNotice", new[] { typeof(TweenPosition) } },
        { "GameResultPop.newscore", new[] { typeof(ScaleAni) } },
        { "CustomButton.Button", new[] { typeof(UISprite) } },
        { "CustomButton.ButtonCover", new[] { typeof(UISprite) } },
        { "GameResultPop.truckgoldani", new[] { typeof(GoldPlusAni) } },
    };

    /// <summary>Components a type fetches from its own object.</summary>
    static readonly Dictionary<Type, Type[]> TypeHelpers = new Dictionary<Type, Type[]>
    {
        { typeof(GoldBox), new[] { typeof(Animator) } },
        { typeof(Text_Ani), new[] { typeof(UISprite), typeof(Animation) } },
        { typeof(Anim_Text), new[] { typeof(UISprite), typeof(Animation) } },
        { typeof(StageClearCharacter), new[] { typeof(Animator) } },
        { typeof(OneButtonPopup), new[] { typeof(Animator) } },
        { typeof(GameOverPop), new[] { typeof(Animator) } },
        { typeof(FoodTruckAbility), new[] { typeof(Animator) } },
        { typeof(spriteAlpha), new[] { typeof(TweenAlpha) } },
        { typeof(particleAttractorLinear), new[] { typeof(ParticleSystem) } },
        { typeof(ParticleMove), new[] { typeof(ParticleSystem) } },
        { typeof(AddUITextList), new[] { typeof(UITextList) } },
        { typeof(MatchBackgroundCell), new[] { typeof(UITweenerResetter) } },
        { typeof(Background), new[] { typeof(SpriteRenderer) } },
        { typeof(GridResizer), new[] { typeof(UIGrid) } },
        { typeof(TextLocalizer), new[] { typeof(UILabel) } },
        { typeof(EquipCharacterSwitch), new[] { typeof(UISprite) } },
        { typeof(PlayOnEnable), new[] { typeof(Animation) } },
        { typeof(Jump), new[] { typeof(Spring) } },
    };

    /// <summary>Adds type to go with the components that type fetches from its own object.</summary>
    public static Component AddWithHelpers(GameObject go, Type type)
    {
        Component c = go.GetComponent(type) ?? go.AddComponent(type);
        for (Type t = type; t != null; t = t.BaseType)
            if (TypeHelpers.ContainsKey(t))
                foreach (var helper in TypeHelpers[t])
                    if (go.GetComponent(helper) == null) go.AddComponent(helper);
        return c;
    }

    /// <summary>How many entries the scene holds in a serialized list or array the code indexes.</summary>
    static readonly Dictionary<string, int> Counts = new Dictionary<string, int>
    {
        { "ScrollStageItem.star", 3 },
        { "GameinfoPop.infopage", 9 },
        { "StageClearPop.effectstar", 3 },
        { "GameResultPop.m_resultstar", 3 },
        { "GameResultPop.effectstar", 3 },
        { "GameResultPop.m_newscoreeffect", 3 },
        { "GameResultPop.rewardgoldlist", 3 },
        { "GameResultPop.rewardgoldtxtlist", 3 },
        // One marker per stage of the five-stage run to a gold box.
        { "UI_GoldBoxBanner.Items", 5 },
        { "UI_ThreeMatch.CashItemCovers", 3 },
        // One per continueType (0..6).
        { "GameOverPop.continuelist", 7 },
        { "UI_ThreeMatch.CashItemCount", 3 },
        // One per row of Table/13_Character.
        { "UI_Character.SelectableCharacters", 4 },
        { "CustomButton.SizePresets", 2 },
        { "CustomButton.PositionPresets", 2 },
        // One row per gold pack (Table/5_store rows 0..5), one card per package (rows 0..3), one
        // label per booster.
        { "ShopPop.goldlabel", 6 },
        { "ShopPop.pricelabel", 6 },
        { "SpecialItemPop.itemlist", 4 },
        { "MissionPop.itemcnt", 3 },
        { "MissionRewardPop.itemcnt", 3 },
        // One board offset per PVP mode layout (CharacterBattle; TimeScore and Occupation).
        { "UI_PVP.MiddleBoardOffsets", 2 },
        // Seven cells a row; the sweep reads eight rows.
        { "MatchCellContainer.Cells", 56 },
        // One character model per row of Table/13_Character.
        { "UI_PVP.CharacterOrigins", 4 },
        // The items an AD present flies to the board: one or two (UI_ADPresent.GetRandomCount).
        { "UI_ADPresent.MoveItems", 2 },
    };

    /// <summary>Components whose element objects carry a component besides the element type.</summary>
    static readonly Dictionary<string, Type[]> ElementHelpers = new Dictionary<string, Type[]>
    {
        { "GameinfoPop.infopage", new[] { typeof(UILabel) } },
        { "UI_PVP.CharacterOrigins", new[] { typeof(Animator) } },
        { "UI_ADPresent.MoveItems", new[] { typeof(UISprite) } },
    };

    /// <summary>Objects whose children the code walks: how many the scene holds, and what each carries.</summary>
    static readonly Dictionary<string, (int count, Type[] components)> Rows = new Dictionary<string, (int, Type[])>
    {
        // One row per row of Table/11_freecoin.
        { "FreeRewardPop.m_Grid", (8, new[] { typeof(FreeRewarditem) }) },
    };

    /// <summary>Fills every component below the roots once (and the placeholders made for them).
    /// A reference to a type its own object or a parent carries points there; one to a type the
    /// scene holds (sceneParts) points at that part; any other gets a new placeholder.</summary>
    public static void Fill(IEnumerable<GameObject> roots, IList<Component> sceneParts, Transform prefabsRoot)
    {
        var filler = new Filler { sceneParts = sceneParts, prefabsRoot = prefabsRoot };
        foreach (var root in roots)
            foreach (var c in root.GetComponentsInChildren<MonoBehaviour>(true)) filler.queue.Enqueue(c);
        var done = new HashSet<Component>();
        while (filler.queue.Count > 0)
        {
            Component c = filler.queue.Dequeue();
            if (done.Add(c) && !IsEngineType(c.GetType())) filler.FillFields(c, c, "", 0);
        }
    }

    sealed class Filler
    {
        public IList<Component> sceneParts;
        public Transform prefabsRoot;
        public readonly Queue<Component> queue = new Queue<Component>();

        /// <summary>The fields of target: a component, or a serializable class inside one (depth > 0).</summary>
        public void FillFields(Component owner, object target, string prefix, int depth)
        {
            foreach (FieldInfo f in SerializedFields(target.GetType()))
            {
                object value = FillField(owner, f, f.GetValue(target), prefix + f.Name, depth);
                f.SetValue(target, value);
            }
        }

        object FillField(Component owner, FieldInfo f, object value, string name, int depth)
        {
            string key = f.DeclaringType.Name + "." + f.Name;
            Type type = f.FieldType;
            if (IsReference(type))
            {
                if (IsNull(value) && !f.IsDefined(typeof(HideInInspector), true) && !LeftEmpty.Contains(key))
                    return Reference(owner, name, type, key);
                return value;
            }
            int count = Counts.ContainsKey(key) ? Counts[key] : 0;
            if (type.IsArray)
            {
                Type element = type.GetElementType();
                var old = value as Array;
                if (old != null && old.Length > count) count = old.Length;
                Array array = Array.CreateInstance(element, count);
                for (int i = 0; i < count; i++)
                    array.SetValue(Element(owner, old != null && i < old.Length ? old.GetValue(i) : null, element, key, name + i, depth), i);
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type element = type.GetGenericArguments()[0];
                var list = (IList)(value ?? Activator.CreateInstance(type));
                while (list.Count < count) list.Add(element.IsValueType ? Activator.CreateInstance(element) : null);
                for (int i = 0; i < list.Count; i++) list[i] = Element(owner, list[i], element, key, name + i, depth);
                return list;
            }
            if (IsSerializableClass(type))
            {
                if (value == null) value = Activator.CreateInstance(type, true);
                if (depth < 3 && !IsEngineType(type)) FillFields(owner, value, name + ".", depth + 1);
            }
            return value;
        }

        /// <summary>An entry of a serialized list or array, as the scene holds it.</summary>
        object Element(Component owner, object item, Type type, string key, string name, int depth)
        {
            if (IsReference(type))
            {
                if (!IsNull(item) || type.IsAbstract || type.IsInterface) return item;
                Type[] helpers = ElementHelpers.ContainsKey(key) ? ElementHelpers[key] : new Type[0];
                return Make(owner.transform, name, type, false, helpers);
            }
            if (item == null && type.IsValueType) return Activator.CreateInstance(type);
            if (IsSerializableClass(type))
            {
                if (item == null) item = Activator.CreateInstance(type, true);
                if (depth < 3 && !IsEngineType(type)) FillFields(owner, item, name + ".", depth + 1);
            }
            return item;
        }

        object Reference(Component owner, string name, Type type, string key)
        {
            if (type.IsAbstract || type.IsInterface) return null;
            if (typeof(MonoBehaviour).IsAssignableFrom(type) && !Prefabs.Contains(key))
            {
                for (Transform t = owner.transform; t != null; t = t.parent)
                    foreach (var c in t.GetComponents(type))
                        if (c != owner) return c;
                foreach (var part in sceneParts)
                    if (type.IsInstanceOfType(part)) return part;
            }

            Transform parent = owner.transform;
            if (Prefabs.Contains(key)) parent = prefabsRoot;
            else if (Parents.ContainsKey(key)) parent = Path(owner.transform, Parents[key]);
            Type[] helpers = FieldHelpers.ContainsKey(key) ? FieldHelpers[key] : new Type[0];
            object made = Make(parent, name, type, Hidden.Contains(key), helpers);
            if (Rows.ContainsKey(key))
            {
                Transform rowParent = made is Component c ? c.transform : ((GameObject)made).transform;
                for (int i = 0; i < Rows[key].count; i++)
                    Make(rowParent, name + "Row" + i, typeof(GameObject), false, Rows[key].components);
            }
            return made;
        }

        /// <summary>A new object under parent carrying type (and its helpers); its own fields are filled in turn.</summary>
        object Make(Transform parent, string name, Type type, bool hidden, Type[] helpers)
        {
            // An object already made at that place (as a parent of another placeholder) is the one.
            Transform existing = parent.Find(name);
            GameObject go = existing != null ? existing.gameObject : new GameObject(name);
            go.transform.SetParent(parent, false);
            if (hidden) go.SetActive(false);
            object result = go;
            if (type == typeof(Transform)) result = go.transform;
            else if (type != typeof(GameObject)) result = Add(go, type);
            foreach (var helper in helpers) Add(go, helper);
            return result;
        }

        Component Add(GameObject go, Type type)
        {
            Component c = AddWithHelpers(go, type);
            foreach (var added in go.GetComponents<MonoBehaviour>()) queue.Enqueue(added);
            return c;
        }
    }

    /// <summary>The object at path below t, made when missing.</summary>
    public static Transform Path(Transform t, string path)
    {
        foreach (var name in path.Split('/'))
        {
            Transform child = t.Find(name);
            if (child == null)
            {
                child = new GameObject(name).transform;
                child.SetParent(t, false);
            }
            t = child;
        }
        return t;
    }

    static IEnumerable<FieldInfo> SerializedFields(Type type)
    {
        for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                if (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) yield return f;
            }
    }

    static bool IsReference(Type t) { return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t); }

    static bool IsNull(object o) { return o == null || (o is UnityEngine.Object uo && uo == null); }

    static bool IsEngineType(Type t) { return t.Namespace != null && t.Namespace.StartsWith("UnityEngine"); }

    static bool IsSerializableClass(Type t)
    {
        if (!t.IsClass || t.IsAbstract || t == typeof(string) || typeof(UnityEngine.Object).IsAssignableFrom(t)) return false;
        if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
        return t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
    }
}
