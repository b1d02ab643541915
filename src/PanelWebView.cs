/*
 * Opens a URL through the current channel, and does nothing when no channel is returned.
 */
using UnityEngine;

public class PanelWebView : MonoBehaviour {

	//创建webview
	public void SetURL(string url){
		ChannelInterface ci = ChannelService.Get ();
		if (ci != null) {
			ci.OpenUrl(url, false, string.Empty, "auto");
		}
	}
	
	public void SetURL(string url,int[] rect){
		// The rect argument is ignored, so this opens the URL the same way as the single-argument
		// overload.
		SetURL(url);
	}
	

}
