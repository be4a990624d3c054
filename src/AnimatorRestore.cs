/*
 * Restarts the current layer-0 state from its beginning whenever the object is enabled, then
 * returns it to the pool after that state's length.
 */
using UnityEngine;

public class AnimatorRestore : BaseRestore
{	
	private Animator	m_Animator;
	private AnimatorStateInfo m_AnimStateInfo;
	
	void	Awake()
	{
		m_Animator = transform.GetComponent< Animator >();
	}
	
	///
	/// 활성화될때
	///
	public void	OnEnable()
	{
		m_AnimStateInfo = m_Animator.GetCurrentAnimatorStateInfo( 0 );
		m_Animator.Play ( m_AnimStateInfo.shortNameHash, -1, 0f );

		Invoke("Restore", m_AnimStateInfo.length);
	}
}
