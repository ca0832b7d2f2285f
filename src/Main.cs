using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Main : MonoBehaviour {
    public Text logText;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnClick () {

        // Loads by build index, so the game scene must stay at index 1 in the build settings.
        SceneManager.LoadScene(1);
    }

}
