/*
 * On enable, reads the equipped character index from SecurityPlayerPrefs and builds a sprite name
 * from a format chosen by the serialized SpriteType. It applies that name to the sibling UISprite,
 * optionally makes it pixel perfect, and sets a uniform scale. Of the AdditionalObjects, only the
 * one at the equipped index stays active. Everything runs again on each enable, so the display
 * follows the latest saved choice.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(UISprite))]
public class EquipCharacterSwitch : MonoBehaviour
{
    #region [Variables]

    UISprite m_Sprite;

    [SerializeField]
    private CharacterSpriteType SpriteType = CharacterSpriteType.None;

    [SerializeField]
    private List<GameObject> AdditionalObjects;

    [SerializeField]
    private float Scale = 1.0f;

    [SerializeField]
    private bool isUsingPixelPerfect = true;

    #endregion

    /// <summary>
    /// Looks up the UISprite lazily and caches it, so this works even if read before OnEnable.
    /// </summary>
    public UISprite CharacterSprite
    {
        get
        {
            if (m_Sprite == null)
            {
                m_Sprite = GetComponent<UISprite>();
            }
            return m_Sprite;
        }
    }

    void OnEnable()
    {
        if (AdditionalObjects != null)
        {
            // Hides every extra object first, so after a re-enable with a different index only the
            // new one is left showing.
            for (int i = 0; i < AdditionalObjects.Count; ++i)
            {
                AdditionalObjects[i].SetActive(false);
            }
        }

        // The stored index is zero-based and sprite names are one-based: a stored 2 with the Popup
        // type gives "popup_character_3".
        int equipCharacterIndex = SecurityPlayerPrefs.GetInt("EquipCharacterIndex", 0);
        // The InGame format's {1} takes the Blue hand colour, as the purchase popup's portrait
        // does; the other formats ignore it, and None or Animation yield an empty name.
        CharacterSprite.spriteName = string.Format(GetFormatByType(), equipCharacterIndex + 1, (int)HandColor.Blue);
        if (isUsingPixelPerfect)
        {
            CharacterSprite.MakePixelPerfect();
        }
        // Overwrites any earlier scale on each enable; the default Scale of 1 resets it to unit
        // size.
        transform.localScale = Vector3.one * Scale;

        // An index past the end of the list, or a null slot, leaves every extra object hidden.
        if (AdditionalObjects != null && AdditionalObjects.Count > equipCharacterIndex && AdditionalObjects[equipCharacterIndex] != null)
        {
            AdditionalObjects[equipCharacterIndex].SetActive(true);
        }
    }

    /// <summary>
    /// Returns an empty format for types without a case, such as None and Animation, after logging
    /// a warning.
    /// </summary>
    private string GetFormatByType()
    {
        string format = string.Empty;

        switch (SpriteType)
        {
            case CharacterSpriteType.Fail:
                format = "popup_fail_character{0}";
                break;
            case CharacterSpriteType.Icon:
                format = "popup_character_{0}_1";
                break;
            case CharacterSpriteType.InGame:
                format = "character{0}_{1}";
                break;
            case CharacterSpriteType.Popup:
                format = "popup_character_{0}";
                break;
            case CharacterSpriteType.MoveWarning:
                format = "popup_5move_character{0}";
                break;
            case CharacterSpriteType.Result:
                format = "popup_result_character{0}";
                break;
            default:
                Debug.LogWarning("Character Sprite Type is Not Defined.");
                break;
        }
        return format;
    }

    public enum CharacterSpriteType
    {
        None,
        Fail,
        Icon,
        InGame,
        Popup,
        MoveWarning,
        Result,
        Animation
    }
}
