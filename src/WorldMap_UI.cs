using UnityEngine;

public class WorldMap_UI : MonoBehaviour {
    public UI_CarPort ui_carport;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Swaps this panel for the garage panel by toggling active states.
    /// </summary>
    void openCarPort() {
        this.gameObject.SetActive(false);
        ui_carport.gameObject.SetActive(true);
    }
}
