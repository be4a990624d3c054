/*
 * Plays a pooled sprite animation: SetSprite swaps and resizes the sprite, plays the Animation
 * cached in Awake, and returns the object to the pool once the clip's length has passed.
 */
using UnityEngine;

public class Anim_Text : MonoBehaviour {

	UISprite m_UISpr;
	Animation m_Anim;

	public void Awake()
	{
		m_UISpr = GetComponent<UISprite>();
		m_Anim = GetComponent<Animation>();
	}

	public void SetSprite( string spritename ) {
		m_UISpr.spriteName = spritename;
		m_UISpr.MakePixelPerfect();

		m_Anim.Play();

		Invoke("Restore", m_Anim.clip.length);
	}

	public void Restore() {
		ObjectPool.Instance.Restore(gameObject);
	}
}
