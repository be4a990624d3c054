/*
 * SetRestoreTime cancels pending invokes, so only the latest delay triggers Restore.
 */
using UnityEngine;

// 일정시간후에 오브젝트 풀에 돌려놓는 기본 클래스
public class BaseRestore : MonoBehaviour {
	
	public void SetRestoreTime( float time )
	{
		CancelInvoke();
		Invoke( "Restore", time );
	}
	public void Restore()
	{
		ObjectPool.Instance.Restore( gameObject );
	}
}
