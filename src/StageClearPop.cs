/*
 * Init hides and stops every star effect and then starts EffectStart. EffectStart turns the stars
 * on one by one, 0.32 s apart. Each star plays a whistle and, 0.4 s later, a high-score sound.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class StageClearPop : BackClickPop {

	public UISprite stageclearcharacter;
	public int effect_index = 0;
	public List<ParticleSystem> effectstar = new List<ParticleSystem>();
	public GameObject EffectObject;

	public void Init()
	{
	
		// The counter is reset so a reopened popup plays the stars from the first one again.
		effect_index = 0;

		for(int i=0; i<effectstar.Count; ++i) 
		{
			effectstar [i].gameObject.SetActive (false);
			effectstar [i].Stop ();
		}
        EffectObject.SetActive(true);
        stageclearcharacter.gameObject.SetActive (true);
		StartCoroutine (EffectStart ());
	}

	IEnumerator EffectStart()
	{
		// With three stars, they start at 0, 0.32 and 0.64 s. The loop ends at 0.96 s, and
		// EffectObject is hidden at 1.36 s.
		while(effect_index<effectstar.Count)
		{
			effectstar [effect_index].gameObject.SetActive (true);
			effectstar [effect_index].Play ();
			StartCoroutine (EffectSoundPlay ());
			effect_index++;
			yield return new WaitForSeconds (0.32f);
		}
		yield return new WaitForSeconds (0.4f);
        EffectObject.SetActive(false);
    }

	/// <summary>
	/// The back key leaves the popup to its clear animation, whose end opens the result popup.
	/// </summary>
	public override void BackButtonClick()
	{
	}

	IEnumerator EffectSoundPlay()
	{
		Singleton<SoundManager>.Instance.PlayEffect("firework_whistle",false,0.5f);
		yield return new WaitForSeconds (0.4f);
		Singleton<SoundManager>.Instance.PlayEffect("hiscore",false,1f);
	}
}
