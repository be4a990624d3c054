/*
 * Moves a pooled effect from the start object to the end object over RunTime and can shake either
 * object. SetInfo saves both positions and starts the DOTween move, which calls onComplete on
 * arrival. It schedules the optional OnVibration_Start and OnVibration_End at vibrationTime,
 * RePosition at RunTime and ReStore at RunTime + 0.1. Those callbacks set and clear the vibration
 * flags read in Update, and ReStore nulls Start and End, which stops Update.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class RainbowConvertEffect : MonoBehaviour
{
	/// <summary>
	/// Flags combine bitwise, e.g. Vibration_Start | Vibration_End is 3 and schedules both shakes.
	/// </summary>
	[Flags]
	public enum EffectOptions
	{
		None = 0,
		Vibration_Start = 1 << 0,
		Vibration_End = 1 << 1,
		Scale = 1 << 2
	}

	[SerializeField]
	private GameObject Start;
	[SerializeField]
	private GameObject End;
	[SerializeField]
	private float RunTime;

	private Board m_Board;

	private Action CompleteAction = null;

	private bool vibration;
	public float VibrationTime = 0.9f;
	private float vibrationTime;
	private Tweener startTween;
	private Tweener endTween;

	private Vector3 StartPosition = Vector3.zero;
	private Vector3 EndPosition = Vector3.zero;
	private bool vibration_End;
	private bool vibration_Start;

	public void SetInfo( GameObject start, GameObject end, float time, EffectOptions option = EffectOptions.None, Action onComplete = null )
	{
		CompleteAction = onComplete;

		Start = start;
		End = end;
		RunTime = time;
		StartPosition = Start.transform.position;
		EndPosition = End.transform.position;
		// The effect starts offset by -0.15 in z from the start object.
		transform.position = StartPosition + new Vector3( 0, 0, -0.15f );

		Invoke( "ReStore", RunTime + 0.1f );
		Invoke( "RePosition", RunTime );

		// The clamp holds for this use only, so a pooled instance keeps its VibrationTime.
		vibrationTime = Mathf.Min( VibrationTime, time );

		if (EnumFlagsHelper.IsSet(option, EffectOptions.Vibration_Start ) )
			Invoke( "OnVibration_Start", vibrationTime );

		if ( EnumFlagsHelper.IsSet( option, EffectOptions.Vibration_End ) )
			Invoke( "OnVibration_End", vibrationTime );

		DoMove();
	}

	private bool on = true;

	void Update()
	{
		if ( Start != null && End != null )
		{
			if ( vibration )
			{
				if ( vibration_End )
					End.transform.position += new Vector3( on ? 0.05f : -0.05f, 0 );

				if ( vibration_Start )
					Start.transform.position += new Vector3( on ? 0.05f : -0.05f, 0 );
			}
			// on toggles every frame, so each shaking object alternates between +0.05 and -0.05 in
			// x.
			on = !on;
		}
	}


	/// <summary>
	/// Scales Start up 1.2x over vibrationTime and turns on its jitter in Update.
	/// </summary>
	void OnVibration_Start()
	{
		startTween = Start.transform.DOScale( Start.transform.localScale.x * 1.2f, vibrationTime );
		vibration_Start = true;
		vibration = true;
	}

	void OnVibration_End()
	{
		endTween = End.transform.DOScale( End.transform.localScale.x * 1.2f, vibrationTime );
		vibration_End = true;
		vibration = true;
	}

	void DoMove()
	{
		Vector3 target = End.transform.position;
		// The effect's target is 0.5 lower in z than the end object.
		target -= new Vector3( 0, 0, 0.5f );
		transform.DOMove( target, RunTime ).OnComplete( () =>
		{
			if ( CompleteAction != null )
				CompleteAction();
		} );
	}

	void ReStore()
	{
		vibration = false;
		vibration_Start = false;
		vibration_End = false;
		Start = null;
		End = null;
		ObjectPool.Instance.Restore( gameObject );
	}

	/// <summary>
	/// Stops the jitter and the scale tweens, which can outlast RunTime, then snaps x back to the
	/// recorded start position and resets the scale, undoing the jitter and the 1.2x scale-up.
	/// </summary>
	void RePosition()
	{
		vibration = false;
		startTween.Kill();
		endTween.Kill();
		Vector3 pos = End.transform.position;
		pos.x = EndPosition.x;
		End.transform.position = pos;
		End.transform.localScale = Vector3.one;
		End.SetActive( true );

		pos = Start.transform.position;
		pos.x = StartPosition.x;
		Start.transform.position = pos;
		Start.transform.localScale = Vector3.one;
		Start.SetActive( true );
	}
}
