/*
 * Opens a Facebook or Twitter share page in the browser, passing the game's store page link,
 * escaped with Uri.EscapeUriString, as the share page's query parameter.
 */
using UnityEngine;
using System;

public class AdSharing : MonoBehaviour {

	public void ShareFacebook() {
		string link = "https://play.google.com/store/apps/details?id=com.example.game.chukapi";
		string url = "https://www.facebook.com/sharer/sharer.php?u=" + Uri.EscapeUriString(link);
		Application.OpenURL(url);
	}

	public void ShareTwitter() {
		string link = "https://play.google.com/store/apps/details?id=com.example.game.chukapi";
		string url = "http://twitter.com/home?status=" + Uri.EscapeUriString(link);
		Application.OpenURL(url);
	} 
}
