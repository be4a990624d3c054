/*
 * Each frame moves this object to the target's position plus m_Offset, but only while the target's
 * y is below 20.
 */
using UnityEngine;

public class FollowEffect : MonoBehaviour
{

	public GameObject m_Target;
	public Vector3 m_Offset = Vector3.zero;

	public void Init( GameObject target, Vector3 offset )
	{
		m_Target = target;
		m_Offset = offset;
	}

	void Update()
	{
		if ( m_Target != null )
		{
			Vector3 position = m_Target.transform.position;
			if ( position.y < 20 )
			{
				transform.position = position + m_Offset;
			}
		}
	}
}
