using UnityEngine;

public class GameMenu : MonoBehaviour {

	public bool isNewGame;
	public bool isQuit;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
