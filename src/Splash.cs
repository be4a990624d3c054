/*
 * Shows the first logo, switches to the second logo after 0.9 s, and loads the "Threematch" scene
 * 0.1 s later.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;


public class Splash : MonoBehaviour {

	public GameObject googlelogo;
	public GameObject companylogo;
	public GameObject timechk;

	void Awake()
	{
		googlelogo.SetActive (true);
		companylogo.SetActive (false);


	}
	void Start()
	{
		StartCoroutine (CompanylogoStart ());

		// The height is computed in integer arithmetic from the width at a 16:9 ratio, so a width
		// of 1080 gives 1920.
		Screen.SetResolution (Screen.width, Screen.width * 16 / 9, false);
		Screen.fullScreen = true;
    }
	IEnumerator CompanylogoStart()
	{
		yield return new WaitForSeconds (0.9f);
        googlelogo.SetActive(false);
        companylogo.SetActive(true);
        yield return new WaitForSeconds (0.1f);
		SceneManager.LoadScene ("Threematch");
	}



	IEnumerator IOSStart()
	{
		yield return new WaitForSeconds(0.1f);

		SceneManager.LoadScene("Threematch");
    } 




	AsyncOperation operation;     

	IEnumerator DebugLogUpdate()     
	{         
		yield return new WaitForSeconds(0.1f);   
		Debug.Log (operation.progress);
		StartCoroutine(DebugLogUpdate());
	}
}
