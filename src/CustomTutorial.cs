/*
 * Runs a queue of tutorial steps one at a time on a singleton that is found in the scene or
 * created on first use. Callers fill TutorialQueue with Data items, may call SetDepth, then call
 * Show. Show starts a coroutine that shows Root. For each step it waits for the exit tween to
 * finish, plays the enter tween, turns on the step's paired object and sets the label from the
 * localize table. OnClickNext and OnClickSkip raise the step's own callbacks and then a flag that
 * lets the coroutine move on; skip also empties the queue, so Root is hidden after that step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CustomTutorial : MonoBehaviour
{
    static CustomTutorial instance;


    /// <summary>
    /// Links a description index to an object that is active only while the step with that
    /// Description_index is showing; the first entry with a matching index is used.
    /// </summary>
    [Serializable]
    public class ObjectPair
    {
        public int index;
        public GameObject target;
    }

    [SerializeField]
    private List<ObjectPair> ShownObjects;

    [SerializeField]
    private GameObject Root;
    [SerializeField]
    UILabel TargetText;

    [SerializeField]
    TweenPosition ExitAnimation;
    [SerializeField]
    TweenPosition EnterAnimation;

    public Queue<Data> TutorialQueue = new Queue<Data>();

    /// <summary>
    /// One queued step: Description_index picks both the localized text and the ShownObjects entry,
    /// and the two actions run when next or skip is raised for this step.
    /// </summary>
    [Serializable]
    public class Data
    {
        public int Description_index;
        public int OptionalDelay;
        public Action OnClickNext;
        public Action OnClickSkip;
    }

    CustomTutorial() { }

    /// <summary>
    /// Returns the cached instance, else searches the scene: a single match is adopted and renamed
    /// after the type; with two or more, every one of their GameObjects is destroyed and a new one
    /// is made; with none, a new GameObject is made, given the component and kept across scene
    /// loads.
    /// </summary>
    public static CustomTutorial Instance
    {
        get
        {
            if(instance == null)
            {
                var objs = FindObjectsOfType<CustomTutorial>();
                if(objs.Length > 0)
                {
                    if (objs.Length == 1)
                    {
                        instance = objs[0];
                        instance.gameObject.name = typeof(CustomTutorial).Name;
                        return instance;
                    }
                    Debug.LogError("Multiple Manager Found. Destory All.");

                    for (int i = 0; i < objs.Length; i++)
                    {
                        Destroy(objs[i].gameObject);
                    }
                }

                var go = new GameObject(typeof(CustomTutorial).Name);
                instance = go.AddComponent<CustomTutorial>();

                DontDestroyOnLoad(go);
            }
            return instance;
        }
    }

    /// <summary>
    /// Rewired for every step by Show_Internal, so only the current step's callbacks fire.
    /// </summary>
    event Action RaiseClickNext;
    event Action RaiseClickSkip;
    public void OnClickNext()
    {
        if (RaiseClickNext != null)
            RaiseClickNext();
    }

    public void OnClickSkip()
    {
        if (RaiseClickSkip != null)
            RaiseClickSkip();
    }

    /// <summary>
    /// Goes through Instance, so calling it first can create the singleton; it sets depth and
    /// sortingOrder on Root's UIPanel.
    /// </summary>
    public static void SetDepth(int depth = 100, int order = 35)
    {
        var p = Instance.Root.GetComponent<UIPanel>();
        p.depth = depth;
        p.sortingOrder = order;
    }

    /// <summary>
    /// Stops every coroutine on the component first, so only one loop drains the queue even if Show
    /// is called again mid-tutorial.
    /// </summary>
    public static void Show()
    {
        Instance.StopAllCoroutines();
        Instance.StartCoroutine(Instance.Show_Internal());
    }

    IEnumerator Show_Internal()
    {
        Root.SetActive(true);

        while (TutorialQueue.Count > 0)
        {
            // Cleared before the wait so a tap during the exit tween can't rerun the previous
            // step's callbacks.
            RaiseClickNext = null;
            RaiseClickSkip = null;

            // wait
            yield return new WaitWhile(() => ExitAnimation.enabled);

            EnterAnimation.ResetToBeginning();
            EnterAnimation.PlayForward();

            var data = TutorialQueue.Dequeue();

            // set value

            bool clicked = false;

            #region API
            var pair = ShownObjects.Find(p=>p.index == data.Description_index);
            if(pair!=null)
            {
                pair.target.SetActive(true);
            }

            TargetText.text = TableDataManager.Instance.GetLocalizeText(data.Description_index);

            RaiseClickNext = data.OnClickNext;
            RaiseClickSkip = data.OnClickSkip;

            // Added after the step's own callbacks, so those run before the flag is set.
            RaiseClickNext += () => clicked = true;
            // Clearing the queue makes the while loop end after this step, so Root is hidden right
            // after the exit tween starts, without waiting for it.
            RaiseClickSkip += () =>
            {
                TutorialQueue.Clear();
                clicked = true;
            };
            #endregion

            yield return new WaitUntil(() => clicked);

            if (pair != null)
            {
                pair.target.SetActive(false);
            }

            ExitAnimation.ResetToBeginning();
            ExitAnimation.PlayForward();
        }

        Root.SetActive(false);
    }

}
