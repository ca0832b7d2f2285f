// Stand-in for the unity-webview plug-in's WebViewObject: opens nothing, and prints the address
// and margins it would show.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour {
    public void Init(Action<string> callback, bool transparent, string userAgent) {
    }

    public void LoadURL(string url) {
        Console.WriteLine("WebView: loading " + url);
    }

    public void SetVisibility(bool visibility) {
    }

    public void SetMargins(int left, int top, int right, int bottom) {
        Console.WriteLine(string.Format("WebView: margins {0}, {1}, {2}, {3}", left, top, right, bottom));
    }
}
