/*
 * Shows a pooled lightning bolt from one object to another and shakes the end object. SetInfo
 * wires the bolt, picks its Columns from the distance and schedules three callbacks. OnVibration,
 * after vibrationTime, starts the end object's 1.2x scale-up and the x jitter in Update.
 * RePosition, at time, snaps the end object's x back and resets its scale. ReStore, at time + 0.1,
 * restores the saved transform, clears m_Start and m_End and returns the object to the pool.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using DigitalRuby.LightningBolt;

public class LightningEffect : MonoBehaviour
{

	private LineRenderer m_LightningBoltRenderer;
	public DigitalRuby.LightningBolt.LightningBoltScript m_LightningBolt;
	public SpriteRenderer m_Point;
	public float m_Width;
	private GameObject m_Start;
	private GameObject m_End;
	private Vector3 targetPosition;
	private Vector3 targetScale;
	[SerializeField] private Color DefaultColor;

	private bool vibration;
	public float VibrationTime = 0.9f;
	private float vibrationTime;
	private Tweener scaleTween;

	public LineRenderer LightningBoltRenderer
	{
		get
		{
			if ( m_LightningBoltRenderer == null )
			{
				m_LightningBoltRenderer = m_LightningBolt.GetComponent<LineRenderer>();
			}
			return m_LightningBoltRenderer;
		}
	}

	private bool on = true;
	public void SetInfo( GameObject start, GameObject end, float dis, float time, float z = 0.1f )
	{
		m_Start = start;
		m_End = end;

		m_LightningBolt.StartObject = m_Start;
		m_LightningBolt.EndObject = m_End;
		m_LightningBolt.StartPosition = new Vector3( 0, 0, z );
		m_LightningBolt.EndPosition = new Vector3( 0, 0, m_Start.transform.position.z - m_End.transform.position.z + z );
		targetPosition = end.transform.position;
		targetScale = end.transform.localScale;

		// Shorter distances get more Columns, e.g. dis 3 gives 3 and dis 6 or more gives 1.
		if ( dis < 2 )
			m_LightningBolt.Columns = 4;
		else if ( dis < 4 )
			m_LightningBolt.Columns = 3;
		else if ( dis < 6 )
			m_LightningBolt.Columns = 2;
		else
			m_LightningBolt.Columns = 1;

		m_LightningBolt.AnimationMode = LightningBoltAnimationMode.Random;
		m_LightningBolt.Trigger();

		// The marker sits 2 units lower in z than the end object; Update repeats this each frame
		// so it follows.
		m_Point.transform.position = m_End.transform.position + new Vector3( 0, 0, -2 );
		Invoke( "ReStore", time + 0.1f );
		Invoke( "RePosition", time );

		// The vibration time is clamped to time for this use only, so a pooled instance keeps its
		// VibrationTime.
		vibrationTime = Mathf.Min( VibrationTime, time );
		Invoke( "OnVibration", vibrationTime );
	}

	void Update()
	{
		m_Point.transform.position = m_End.transform.position + new Vector3( 0, 0, -2 );

		if ( m_Start != null && m_End != null )
		{
			if ( vibration )
			{
				if ( on )
					m_End.transform.position += new Vector3( 0.05f, 0 );
				else
					m_End.transform.position += new Vector3( -0.05f, 0 );
			}
			// on flips every frame, so the 0.05 x offset alternates in sign and the end object
			// swings about its position.
			on = !on;
		}
	}


	void OnVibration()
	{
		scaleTween = m_End.transform.DOScale( m_End.transform.localScale.x * 1.2f, vibrationTime );
		vibration = true;
	}

	/// <summary>
	/// Raises widthMultiplier linearly from 0 toward m_Width over time seconds, one step per frame.
	/// </summary>
	private IEnumerator WidthAnimation( float time )
	{
		float t = 0;
		while ( t < time )
		{
			LightningBoltRenderer.widthMultiplier = m_Width * t / time;
			yield return null;
			t += Time.deltaTime;
		}
		yield break;
	}

	public void ReStore()
	{
		// Restores the position and scale captured in SetInfo, which undoes the jitter drift and
		// the DOScale growth; the scale tween, which outlasts the effect when time is under twice
		// the vibration time, is stopped first.
		scaleTween.Kill();
		m_End.transform.position = targetPosition;
		m_End.transform.localScale = targetScale;
		vibration = false;
		m_Start = null;
		m_End = null;
		ObjectPool.Instance.Restore( gameObject );
	}

	void RePosition()
	{
		Vector3 pos = m_End.transform.position;
		pos.x = targetPosition.x;
		m_End.transform.position = pos;
		m_End.transform.localScale = Vector3.one;
		m_End.SetActive( true );
	}
}
