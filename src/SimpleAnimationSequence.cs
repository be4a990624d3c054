/*
 * Reveals a set of objects on a timeline. RunAnimation hides every target and activates itself,
 * then for each entry waits its delay, counted from the previous entry, and sets the target to its
 * value. 0.5 s after the last entry it deactivates itself and calls the callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SimpleAnimationSequence : MonoBehaviour
{
    [Header("After <Delay>, <target>'s activity turn to <value>")]
	public List<TimePair> Animations;

	private int count;

	private int length;

	private float Speed = 1;

	public IEnumerator RunAnimation(System.Action onDeactive)
	{
        Speed = 1;
		length = Animations.Count;

        foreach (var animation in Animations)
        {
            animation.Target.SetActive(false);
        }

        gameObject.SetActive(true);

		foreach (var animation in Animations) {
			count += 1;

			if (animation.delay > 0) // delay
			{
				yield return new WaitForSeconds(animation.delay * Speed);
			}

			animation.Target.SetActive (animation.value);
		}

		StartCoroutine (DeactiveSelf(onDeactive));
	}

	public void Deactive()
	{
		gameObject.SetActive (false);
	}

	IEnumerator DeactiveSelf(System.Action onComplete)
	{
		// If this object is deactivated during this wait, the coroutine stops and the callback
		// never runs.
		yield return new WaitForSeconds (0.5f);

		Deactive ();

		if (onComplete != null)
		{
			onComplete ();
		}
	}

	[System.Serializable]
	public class TimePair
	{
        [Space(10)]
		public float delay;
		public bool value;
		public GameObject Target;
	}
}
