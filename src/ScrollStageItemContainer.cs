/*
 * Holds one page of stage items on the stage map, together with its backboard sprite and a
 * preparation board that can be switched on or off.
 */
using System.Collections.Generic;
using UnityEngine;

// 여기는 TALVERIO_의 스크롤뷰를 대체하기위해 만든 스크립트로 리스트에 추가되는 스테이지 맵 ui배치관리(UI) 프리팹에서 유닛을 지정한지 판단하여 유무를 결정하여 장관리한다
public class ScrollStageItemContainer : MonoBehaviour
{
    [SerializeField]
    private UISprite BackGround;

    [SerializeField]
    private GameObject PrepareBoard;

    private List<ScrollStageItem> m_Children = new List<ScrollStageItem>();

    public List<ScrollStageItem> Children
    {
        get
        {
            // Children are gathered once from all descendants, inactive ones included; while none
            // are found, each access searches again.
            if (m_Children.Count == 0)
            {
                var items = transform.GetComponentsInChildren<ScrollStageItem>(true);

                for (int i = 0; i < items.Length; ++i)
                {
                    m_Children.Add(items[i]);
                }
            }

            return m_Children;
        }
    }

    public ScrollStageItem this[int index]
    {
        get
        {
            // Out-of-range indexes are logged and return null instead of throwing.
            if (index < 0 || index >= Children.Count)
            {
                Debug.LogError("[ScrollStageItemContainer] index is Out of Range");
                return null;
            }

            return Children[index];
        }
    }

    public void SetBackGround(int index)
    {
        // Index 2 selects the sprite stage_backboard_2.
        BackGround.spriteName = string.Format("stage_backboard_{0}", index);
    }

    public  void SetPrepareBoard(bool isOn)
    {
        PrepareBoard.SetActive(isOn);
    }
}
