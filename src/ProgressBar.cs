using UnityEngine;
using UnityEngine.UI;

public class ProgressBar : MonoBehaviour {

	private Slider slider;

	// Use this for initialization
	void Start () {
		slider = GetComponent<Slider> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Maps elapsed time onto the slider, e.g. totalTime 30, MAX_TIME 60, maxValue 1 gives 0.5.
		float value = GameUtils.totalTime * slider.maxValue / Config.MAX_TIME;
		if(value != slider.value){
			slider.value = value;
		}
	}
}
