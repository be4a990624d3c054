/*
 * Runs a list of inspector-configured events in order, waiting each entry's StartDelay, invoking
 * its UnityEvent with its argument, then waiting its Duration. Setting the serialized run flag
 * starts one pass on the next Update.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class EnhancedAnimationSequences : MonoBehaviour
{
	public string SequenceKey{ get { return m_SequenceKey; } }

	private bool isPlayTimeInitialized = false;

	private float PlayTime = 0;

	[Header("After <Delay>, <target>'s activity turn to <value>")]
	public List<SequenceEvent> Animations;

	[Serializable]
	public class CustomEventArg
	{
		public bool arg_bool = false;
		public int arg_int = 0;
		public float arg_float = 0f;
		public string arg_string;
	}

	[Serializable]
	public class SequenceEvent
	{
		[Space(10)]
		public float StartDelay = 0f;
		public CustomEvent Action;
		public CustomEventArg Argument;
		public float Duration = 0f;
	}

	[Serializable]
	public class CustomEvent : UnityEngine.Events.UnityEvent<CustomEventArg> {}

	[SerializeField]
	private string m_SequenceKey;

	[SerializeField]
	private bool run;

	public void Update()
	{
		if(run)
		{
			run = false;
			StartCoroutine(RunAnimation());
		}
	}

	/// <summary>
	/// Returns the sum of every StartDelay and Duration, computed once and cached, so later edits
	/// to Animations are not reflected; entries (0.5, 1) and (0, 0.25) give 1.75.
	/// </summary>
	public float GetAllDelay()
	{
		if(!isPlayTimeInitialized)
		{
			InitPlayTime();
		}

		return PlayTime;
	}

	void InitPlayTime()
	{
		PlayTime = 0;

		foreach(var v in Animations)
		{
			PlayTime += v.StartDelay;
			PlayTime += v.Duration;
		}

		isPlayTimeInitialized = true;
	}

	public IEnumerator RunAnimation()
	{
		foreach(var v in Animations)
		{
			if(v.StartDelay > 0) // StartDelay
			{
				yield return new WaitForSeconds(v.StartDelay);
			}
				
			// GetPersistentEventCount counts only inspector-wired listeners, so an event with only
			// runtime listeners is skipped.
			if(null != v.Action && v.Action.GetPersistentEventCount() > 0) {
				v.Action.Invoke(v.Argument);
			}

			if (0 < v.Duration) {
				yield return new WaitForSeconds(v.Duration);
			}
		}

		yield break;
	}
}
