/*
 * Shows the option object when the attached widget receives an OnClick message.
 */
using UnityEngine;

public class optionpopup : MonoBehaviour {

    public GameObject option;

	void Start () {
	
	}
	
	void Update () {
	
	}
    void OnClick()
    {
        option.SetActive(true);
    }
}
