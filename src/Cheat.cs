/*
 * Test hooks: Awake publishes the instance as a static, TestCase1 shows a full-screen ad and
 * reports a random score, and TestCase2 sets the time scale.
 */
using UnityEngine;
using System;



public class Cheat : MonoBehaviour {

	public static Cheat Instance;

	public bool ShowLeftMove;

	void Awake()
	{
		Instance = this;
	}

	public void TestCase1()
	{
        AdMob_Manager.Instance.AdMob_FullAd_Show(null);
		GameManager.Instance.GPGS_AchivenmentCompare(AchievementType.Score, UnityEngine.Random.Range(10000,20000));
    }
	public void TestCase2(float TimeScale)
	{
		Time.timeScale = TimeScale;
	}

}
