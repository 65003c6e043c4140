/*
 * Lets a menu toggle its child btnResume and set the text of its child Caption, doing nothing when
 * either is missing.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuPanel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	public void showResume(bool b){
		Transform oBtnResume = this.transform.FindChild ("btnResume");
		if (oBtnResume != null) {
			GameObject goBtn = oBtnResume.gameObject;
			if (goBtn != null) {
				goBtn.SetActive(b);
			}
		}
	}

	public void setCaption(string caption){
		Transform caption1 = this.transform.FindChild ("Caption");
		if(caption1 != null){
			Text txtCaption = caption1.GetComponent<Text>();
			if(txtCaption != null){
				txtCaption.text = caption;
			}
		}
	}
}
