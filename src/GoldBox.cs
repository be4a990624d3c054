/*
 * openAniSetting starts the box-opening animation and blocks touch; ChangeGoldBox then hides this
 * closed box, shows its open sprite and allows touch again.
 */
using UnityEngine;

public class GoldBox : MonoBehaviour {

	public UISprite OpenGoldBox;

	public void ChangeGoldBox () {
		GetComponent<Animator>().SetBool("BOX_OPEN", false);
		gameObject.SetActive(false);
		OpenGoldBox.gameObject.SetActive(true);
		Debug.Log("ChangeGoldBox::::::::::::::::::");
		GameManager.Instance.m_isTouch = true;
	}

	public void openAniSetting () {
		GetComponent<Animator>().SetBool("BOX_OPEN", true);
		GameManager.Instance.m_isTouch = false;
	}
}
