/*
 * Keeps lives and score, mirrors them into child Text labels, and saves the best score to
 * PlayerPrefs as soon as it is beaten. Start finds the labels by child name, then reset loads
 * lives from Config, zeroes the score and reloads the saved high score.
 */
using UnityEngine;
using UnityEngine.UI;

public class Board : MonoBehaviour {

	private int lives;
	private int score;

	private int highscore;

	private Text txtLives;
	private Text txtScore;
	private Text txtLevel;

	// Use this for initialization
	void Start () {
		txtLives = transform.FindChild("txtLives").GetComponent<Text>();
		txtScore = transform.FindChild("txtScore").GetComponent<Text>();
		txtLevel = transform.FindChild("txtLevel").GetComponent<Text>();

		reset();
	}
	
	public void addLives(int lives) {
		this.lives += lives;
		updateBoard();
	}

	public void addScore(int score) {
		this.score += score;

		// The high score is written on every point that beats it, not only at game end.
		if(highscore < this.score) {
			highscore = this.score;
			PlayerPrefs.SetInt(Keys.HIGHSCORE, highscore);
		}

		updateBoard();
	}

	/// <summary>
	/// Only lives and score are refreshed here; the level label changes only through updateLevel.
	/// </summary>
	public void updateBoard() {
		if(txtLives != null) {
			txtLives.text = "Lives: " + lives;
		}
		if(txtScore != null) {
			txtScore.text = "Score: " + score;
		}
	}

	public void updateLevel(int level) {
		if(txtLevel != null) {
			txtLevel.text = "Lv: " + level;
		}
	}

	public void reset() {
		lives = Config.INITIAL_LIVES;
		score = 0;

		// PlayerPrefs.GetInt returns 0 when no high score has been saved yet.
		highscore = PlayerPrefs.GetInt(Keys.HIGHSCORE);

		updateBoard();
	}

	public int getLives() {
		return lives;
	}

	public int getScore() {
		return score;
	}

	private static Board s_cache;

	public static Board getBoard() {
		if(s_cache == null) {
			GameObject go = GameObject.FindGameObjectWithTag(Tags.BOARD);
			if(go != null) {
				s_cache = go.GetComponent<Board>();
			}
		}

		return s_cache;
	}

}
