/*
 * Swings a turn pointer toward the side whose turn it is in occupation PVP matches. Each turn
 * count change from PVP_Manager starts a rotation to +45 degrees for the local player's turn or
 * -45 otherwise. The TweenPosition animation is paused while the pointer turns.
 */
using UnityEngine;
using System.Collections;
using static Jewel.Net.PVP_Manager;
using Jewel.Net;
using UnityEngine.EventSystems;

public class TurnDisplayer : MonoBehaviour
{
	[SerializeField] TweenPosition PointerMoveAnimation;
	Coroutine RotateRoutine;
	bool use = false;

	private void Awake()
    {
		Jewel.Net.PVP_Manager.Instance.OnTurnCountChanged += OnTurnCountChanged;
    }

	private void OnDestroy()
	{
		Jewel.Net.PVP_Manager.Instance.OnTurnCountChanged -= OnTurnCountChanged;
	}

    /// <summary>
    /// 점령전 플레이시에만 UI 활성화
    /// </summary>
    private void OnEnable()
	{
		if (Jewel.Net.PVP_Manager.Instance.PlayingType != PVPType.Occupation)
		{
			use = false;
			PointerMoveAnimation.gameObject.SetActive(false);
			return;
		}
		else
		{
			use = true;
			PointerMoveAnimation.gameObject.SetActive(true);
		}
	}

	private void OnTurnCountChanged(int count)
	{
		// Stopping the previous rotation keeps two coroutines from writing the angle at once.
		if (RotateRoutine != null)
		{
			StopCoroutine(RotateRoutine);
		}
		RotateRoutine = StartCoroutine(Rotate(Jewel.Net.PVP_Manager.Instance.isMyTurn));
	}

	IEnumerator Rotate(bool isToMe)
	{
		float t = 0f;
		float time = 0.5f;
		PointerMoveAnimation.enabled = false;
		Vector3 defaultEulerAngle = transform.localEulerAngles;
		// Euler angles come back in 0..360, so 315 becomes -45 here, and the lerp to 45 passes
		// through 0 instead of sweeping through 180.
		if(defaultEulerAngle.z > 180)
		{
			defaultEulerAngle.z -= 360;
		}
		Vector3 targetEulerAngle = new Vector3(0, 0, isToMe ? 45 : -45);

		while (t < time)
        {
			transform.localEulerAngles = Vector3.Lerp(defaultEulerAngle, targetEulerAngle, t / time);
			yield return null;
			t += Time.deltaTime;
        }

		transform.localEulerAngles = targetEulerAngle;
		PointerMoveAnimation.enabled = true;
	}
}
