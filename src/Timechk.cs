/*
 * Persistent singleton that stores realtimeSinceStartup in LogoTime at Start and sets
 * isLoadingChek false the first time the app is paused.
 */
using UnityEngine;

public class Timechk : MonoBehaviour {

	public static Timechk instance;
	public float LogoTime;
	public bool isLoadingChek = true;

	void Awake()
    {
        // Each copy survives scene loads, and the last one to wake becomes instance.
        DontDestroyOnLoad(this);
        instance = this;
   
    }
	void Start () {
		LogoTime = Time.realtimeSinceStartup;
	}

	void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus){
			isLoadingChek = false;
			Debug.Log("TimeChk_Pause");
		}
    }

    /// <summary>
    /// The call inside passes an argument, so it resolves to Object.Destroy and not back to this
    /// method.
    /// </summary>
    public void Destroy()
    {
		 Destroy(gameObject);
    }
}
