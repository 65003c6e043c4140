/*
 * Shows one score slot. setScore writes to the child Text named Score, which is looked up lazily
 * so setters work even before Start runs, and the two color methods tint this object's Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreBoardSlot : MonoBehaviour {

	public UnityEngine.Color color_default;
	public UnityEngine.Color color_lastSeq;
	public Text txtScore;

	void Start () {
		initTxtScore ();
	}
	
	public void initTxtScore(){
		if (txtScore == null) {
			txtScore = this.transform.FindChild ("Score").GetComponent<Text> ();
		}
	}
	
	public void setScore(int score){
		initTxtScore ();
		if (txtScore != null) {
			txtScore.text = score + string.Empty;
		}
	}

	public void setScore(string score){
		initTxtScore ();
		if (txtScore != null) {
			txtScore.text = score;
		}
	}

	public void setColorLastSequence(){
		Image image = this.GetComponent<Image> ();
		if (image != null) {
			image.color = color_lastSeq;
		}
	}

	public void setColorDefault(){
		Image image = this.GetComponent<Image> ();
		if (image != null) {
			image.color = color_default;
		}
	}
}
