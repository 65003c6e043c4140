/*
 * Holds one advert's image, texts and target link; openLink opens the link only when it has
 * non-blank text.
 */
using UnityEngine;
using System;

public class AdItem : MonoBehaviour {

	public Sprite avatar;

	public string link = string.Empty;

	public string caption = string.Empty;
	public string description = string.Empty;

	public void openLink() {
		if(link != null && link.Trim().Length > 0) {
			Application.OpenURL(link);
		}
	}
}
