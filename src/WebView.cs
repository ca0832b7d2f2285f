/*
 * Shows a privacy-policy page in an in-app web view over a panel. Start hides the close button and
 * the panel. StartWebView swaps the privacy-policy object for the panel, creates a WebViewObject,
 * loads the page and places the close button. closeWebView destroys the view and restores the
 * original UI, so it must come after StartWebView.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;




public class WebView : MonoBehaviour {	
	
	private WebViewObject webViewObject;

	public Button btnClose;
	public GameObject privacyPolicy;
	public GameObject panel;

	void Start () {
		btnClose.gameObject.SetActive(false);
		panel.SetActive(false);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void StartWebView() {
		privacyPolicy.SetActive(false);
		panel.SetActive(true);
		string url = "http://dinogame.example/privacy.php";
		webViewObject =
		        (new GameObject("WebViewObject")).AddComponent<WebViewObject> ();

        webViewObject.Init (
            (msg) => {
                Debug.Log(string.Format("CallFromJS[{0}]", msg));
            },
            false,
            "Mozilla/5.0 (iPhone; CPU iPhone OS 7_1_2 like Mac OS X) AppleWebKit/537.51.2 (KHTML, like Gecko) Version/7.0 Mobile/11D257 Safari/9537.53");
			webViewObject.LoadURL(url);
			webViewObject.SetVisibility(true);
			// Arguments are left, top, right and bottom, which insets the page 200 on each side
			// and 100 at top and bottom.
			webViewObject.SetMargins(200,100, 200,100);
			// Puts the button at the top-right inset corner, for example (1720, 980) on a
			// 1920x1080 screen.
			btnClose.transform.position =new Vector2(Screen.width - 200, Screen.height - 100);
			btnClose.gameObject.SetActive(true);
		}

	public void closeWebView () {
		Destroy(webViewObject.gameObject);
		btnClose.gameObject.SetActive(false);
		panel.SetActive(false);
		privacyPolicy.SetActive(true);
	}

}
