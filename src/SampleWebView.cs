/*
 * Opens a native web view over the screen area covered by contentArea and loads Url into it, then
 * reloads that same page every 30 seconds. Start derives pixel margins from the area's corners. A
 * Url starting with "http" is loaded directly. Any other Url is treated as a bundled .html page:
 * it and its .jpg and .js siblings are copied from streaming assets to persistent storage, and the
 * copied page is loaded as a file link.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class SampleWebView : MonoBehaviour {
	private float timer=0;
	public string Url;
	private WebViewObject webViewObject;
	private string loadedUrl;
	public GameObject contentArea;

	// Use this for initialization
	IEnumerator Start() {
		// These are contentArea's top-left and bottom-right corners, taken from its local rect and
		// moved into world space.
		var upperLeft = contentArea.transform.TransformPoint(new Vector3(contentArea.GetComponent<RectTransform>().rect.xMin, contentArea.GetComponent<RectTransform>().rect.yMax));
		var lowerRight = contentArea.transform.TransformPoint(new Vector3(contentArea.GetComponent<RectTransform>().rect.xMax, contentArea.GetComponent<RectTransform>().rect.yMin));

		// Added for World space camera Canvas
		Canvas canvas = GameObject.Find("Canvas").GetComponent<Canvas> ();
		Camera camera = canvas.worldCamera;
		// Without a canvas camera the corner points are used as they stand.
		if (camera != null) {
			upperLeft = camera.WorldToScreenPoint (upperLeft);
			lowerRight = camera.WorldToScreenPoint (lowerRight);
		}

		var marginLeft = upperLeft.x;
		// Screen y grows upward, so the top margin is measured down from the screen height. For
		// example, with a height of 1920 and a corner y of 1700, the top margin is 220.
		var marginTop = Screen.height - upperLeft.y;
		var marginRight = Screen.width - lowerRight.x;
		var marginBottom = lowerRight.y;

		webViewObject = (new GameObject("WebViewObject")).AddComponent<WebViewObject>();
		webViewObject.Init((msg) =>
		{
			Debug.Log(string.Format("CallFromJS[{0}]", msg));
		},
		true,
		string.Empty,
		(msg) =>
		{
			Debug.Log(string.Format("CallOnError[{0}]", msg));
		},
		null,
		(msg) =>
		{
			Debug.Log(string.Format("CallOnLoaded[{0}]", msg));
			webViewObject.EvaluateJS(@"Unity.call('ua=' + navigator.userAgent)");
		},
		true,
		(msg) =>
		{
			Debug.Log(string.Format("CallOnStarted[{0}]", msg));

		});
		webViewObject.SetMargins((int)marginLeft, (int)marginTop, (int)marginRight, (int)marginBottom);
		webViewObject.SetVisibility(true);

		if(Url.StartsWith("http")){
			// The loaded address is kept in loadedUrl so Update can reload the same page.
			webViewObject.LoadURL(loadedUrl = Url.Replace(" ", "%20"));
		}
		else{
			var exts = new string[]{
				".jpg",
				".js",
				".html"  // should be last, as webViewObject.LoadURL(url) will be called below
			};
			for(int i=0; i<exts.Length; ++i) {
				var ext = exts[i];
				// Only ".html" in Url is swapped, so "page.html" also yields "page.jpg" and
				// "page.js".
				var url = Url.Replace(".html", ext);
				string src = System.IO.Path.Combine (Application.streamingAssetsPath, url);
				string dst = System.IO.Path.Combine (Application.persistentDataPath, url);
				byte[] result = null;
				// A path containing "://" cannot be read with File, so it is fetched through WWW
				// and the coroutine waits for the fetch to finish.
				if (src.Contains ("://")) {  // for Android
					var www = new WWW (src);
					yield return www;
					result = www.bytes;
					www.Dispose ();
				} else {
					result = System.IO.File.ReadAllBytes (src);
				}
				System.IO.File.WriteAllBytes (dst, result);
				if(ext == ".html") {
					webViewObject.LoadURL(loadedUrl = "file://" + dst.Replace(" ", "%20"));
					break;
				}
			}
		}
	}

	void Update(){
		// The timer counts from the first frame, and it restarts after each reload.
		timer += Time.deltaTime;
		Debug.Log (timer);
		if (timer >= 30) {
			// The reload loads the page that Start loaded: the escaped link or the copied file.
			webViewObject.LoadURL(loadedUrl);
			timer = 0;
		}
	}
}
