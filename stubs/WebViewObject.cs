// Stand-in for the web-view plug-in, not a browser: it logs what it is asked and, for each page
// loaded, calls the started and loaded callbacks with the URL. Scripts run in the page are only
// logged.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
    Action<string> onStarted, onLoaded;

    public void Init(Action<string> cb, bool transparent, string ua, Action<string> err, Action<string> httpErr,
        Action<string> ld, bool enableWKWebView, Action<string> started)
    {
        onLoaded = ld;
        onStarted = started;
    }

    public void SetMargins(int left, int top, int right, int bottom) => Debug.Log($"WebViewObject.SetMargins {left} {top} {right} {bottom}");

    public void SetVisibility(bool v) => Debug.Log("WebViewObject.SetVisibility " + v);

    public void LoadURL(string url)
    {
        Debug.Log("WebViewObject.LoadURL " + url);
        onStarted?.Invoke(url);
        onLoaded?.Invoke(url);
    }

    public void EvaluateJS(string js) => Debug.Log("WebViewObject.EvaluateJS " + js);
}
