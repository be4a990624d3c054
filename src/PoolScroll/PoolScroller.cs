using System.Collections.Generic;
using UnityEngine;

namespace PoolScroll
{
    [RequireComponent(typeof(UIWrapContent))]
    public class PoolScroller : MonoBehaviour
    {
        UIWrapContent m_content;
        private Dictionary<GameObject, StageItem> CachedComponent = new Dictionary<GameObject, StageItem>();
        public UIWrapContent Content
        {
           
            get
            {
                // The onInitializeItem handler is hooked up the first time Content is read, so it
                // is only attached once.
                if (m_content == null)
                {
                    m_content = GetComponent<UIWrapContent>();
                    m_content.onInitializeItem += OnInitializeItem;
                }

                return m_content;
            }
        }

       
        // Start is called before the first frame update
        void Start()
        {
            
        }

        // 여기는 TALVERIO_의 스크롤뷰를 대체하기위해 만든 스크립트로 리스트에 추가되는 오브젝트 형식을 초기화할때 동작하는 곳이다
        // 만든의도는 UIWrapContent의 무한 스크롤 viewport내부에서 보이는 disabled상태인 오브젝트를 재사용하여 성능을 높이는 방식인데 
        void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
        {
        }

        /// <summary>
        /// The StageItem is cached per GameObject, so each wrapped item calls GetComponent only
        /// once.
        /// </summary>
        StageItem GetCachedComponent(GameObject obj)
        {
            StageItem retVal;
            if (!CachedComponent.TryGetValue(obj, out retVal))
            {
                retVal = obj.GetComponent<StageItem>();
                CachedComponent[obj] = retVal;
            }

            return retVal;
        }

        private void OnDestroy()
        {
            // This reads Content, which also hooks the handler up if it never was, so the
            // unsubscribe always has a content to work on.
            Content.onInitializeItem -= OnInitializeItem;
        }
    }
}
