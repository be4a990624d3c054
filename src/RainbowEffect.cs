/*
 * Moves a pooled effect toward the end item and later resets that item. SetInfo pushes the start
 * item 0.15 down in z and saves the end item's position. It schedules DoMove after 0.1 s,
 * RePosition at time and ReStore at time + 0.4, which clears both items and returns the object to
 * the pool.
 */
using UnityEngine;
using DG.Tweening;

public class RainbowEffect : MonoBehaviour
{

	[SerializeField]
	private GameObject m_StartItem;
	[SerializeField]
	private GameObject m_EndItem;
	[SerializeField]
	private float m_Time;

	private Board m_Board;

	private bool vibration;
	public float VibrationTime = 0.9f;
	private float vibrationTime;

	private Vector3 m_EndPos = Vector3.zero;



	public void SetInfo( GameObject start, GameObject end, float time )
	{
		start.transform.position += new Vector3( 0, 0, -0.15f );
		m_StartItem = start;
		m_EndItem = end;
		m_Time = time;
		m_EndPos = m_EndItem.transform.position;
		transform.position = m_StartItem.transform.position;

		Invoke( "ReStore", m_Time + 0.4f );
		Invoke( "RePosition", m_Time );
		Invoke( "DoMove", 0.1f );

		// Clamped for this use only, so a pooled instance keeps its VibrationTime.
		vibrationTime = Mathf.Min( VibrationTime, time );
	}

	private bool on = true;

	void Update()
	{
		if ( m_StartItem != null && m_EndItem != null )
		{
			if ( vibration )
			{
				if ( on )
					m_EndItem.transform.position += new Vector3( 0.05f, 0 );
				else
					m_EndItem.transform.position += new Vector3( -0.05f, 0 );
			}
			on = !on;
		}
	}


	/// <summary>
	/// Grows the end item 1.2x over vibrationTime and turns on the x jitter in Update, which
	/// alternates 0.05 in sign each frame.
	/// </summary>
	void OnVibration()
	{
		m_EndItem.transform.DOScale( m_EndItem.transform.localScale.x * 1.2f, vibrationTime );
		vibration = true;
	}

	void DoMove()
	{
		Vector3 target = m_EndItem.transform.position;
		target -= new Vector3( 0, 0, 0.5f );
		// The move lasts VibrationTime clamped to time in SetInfo, so it never outlasts the effect.
		transform.DOMove( target, vibrationTime );
	}

	void ReStore()
	{
		vibration = false;
		m_StartItem = null;
		m_EndItem = null;
		ObjectPool.Instance.Restore( gameObject );
	}

	/// <summary>
	/// Puts the end item's x back to its saved value and resets its scale, undoing the jitter and
	/// the growth.
	/// </summary>
	void RePosition()
	{
		Vector3 pos = m_EndItem.transform.position;
		pos.x = m_EndPos.x;
		m_EndItem.transform.position = pos;
		m_EndItem.transform.localScale = Vector3.one;
		m_EndItem.SetActive( true );
	}
}
