/*
 * Drifts a group of cloud sprites sideways across the view. Awake shows a random pair or trio of
 * the first three sprites, shifts the object up and picks a direction. Enabling starts a coroutine
 * that moves it a little each frame until 700 units are covered, and disabling stops it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Cloud : MonoBehaviour
{
	int dir;
	Vector3 startpos;
	float nowpos;
	float despos;
	public List<UISprite> cloudlist = new List<UISprite>();
	private float movegab = 0.2f;
	// Use this for initialization
	public void Awake()
	{
		// Integer Random.Range excludes the max, so this is 0 to 3, one value per switch case;
		// every case indexes up to 2, so cloudlist needs at least three entries.
		int tmpCloudcnt = Random.Range(0, 4);
		dir = Random.Range(0, 2);
		nowpos = 0;
		despos = 0;
		for (int i = 0; i < cloudlist.Count; i++)
		{
			cloudlist[i].gameObject.SetActive(false);
		}
		switch (tmpCloudcnt)
		{
			case 0:
				cloudlist[0].gameObject.SetActive(true);
				cloudlist[1].gameObject.SetActive(true);
				cloudlist[2].gameObject.SetActive(true);
				break;
			case 1:
				cloudlist[0].gameObject.SetActive(true);
				cloudlist[2].gameObject.SetActive(true);
				break;
			case 2:
				cloudlist[1].gameObject.SetActive(true);
				cloudlist[2].gameObject.SetActive(true);
				break;
			case 3:
				cloudlist[0].gameObject.SetActive(true);
				cloudlist[1].gameObject.SetActive(true);
				break;
		}
	
		Vector3 pos = new Vector3(0, 0, 0);
		if (dir == 0)
		{
			pos = new Vector3(300, Random.Range(200, 300), 0);
			// Clouds on the left-moving side start 300 units further right.
			movegab = -0.2f;
		}
		else if (dir == 1)
		{
			pos = new Vector3(0, Random.Range(200, 300), 0);
			movegab = 0.2f;
		}
		// With nowpos rising 0.2 per frame, moveCloud runs about 3500 frames and moves the cloud
		// about 700 units at 0.2 per frame.
		despos = 700;
		gameObject.transform.localPosition += pos;
		startpos = gameObject.transform.localPosition;
	}
	private void OnEnable()
	{
		StartCoroutine(moveCloud());
	}

	private void OnDisable()
	{
		StopAllCoroutines();
	}

	IEnumerator moveCloud()
	{
		while (despos > nowpos)
		{
            nowpos += 0.2f;
			gameObject.transform.localPosition += new Vector3 (movegab, 0, 0);
			yield return null;
		}
	}
}
