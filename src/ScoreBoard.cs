/*
 * Keeps a ranked high-score list in PlayerPrefs, highest first, with one key per slot.
 * validSequence inserts a new score and records its slot index, which updateScoreBoard highlights
 * when it shows the stored scores.
 */
using UnityEngine;

public class ScoreBoard : MonoBehaviour {

	public static string PREFIX_SCB = "SCB";
	public static string PREFIX_LAST_SEQUENCE = "SCB_LSEQ";

	public static ScoreBoard s_cache;
	public GameObject[] slots;

	public void updateScoreBoard(){
		if (slots == null || slots.Length == 0) {
			return;
		}
		int lastSequence = PlayerPrefs.GetInt(PREFIX_LAST_SEQUENCE, -1);
		for(int i=0; i < slots.Length; ++i){
			// The key is PREFIX_SCB plus the 1-based slot number, with a 0 in front below 9: slot
			// 1 reads SCB01, slot 9 reads SCB9 and slot 10 reads SCB10. A missing key reads 0 and
			// shows blank.
			int score = PlayerPrefs.GetInt(PREFIX_SCB + ((i+1) < 9 ? "0" : string.Empty) + (i+1));
			ScoreBoardSlot sb = slots[i].GetComponent<ScoreBoardSlot>();
			if(sb != null){
				sb.setScore(score > 0 ? score + string.Empty : string.Empty);
				sb.setColorDefault();
				if(i == lastSequence){
					sb.setColorLastSequence();
				}
			}
		}
	}

	public static ScoreBoard getScoreBoard(){
		if (s_cache == null) {
			GameObject obj = GameObject.FindGameObjectWithTag (Tags.SCOREBOARD);
			if (obj != null) {
				s_cache = obj.GetComponent<ScoreBoard> ();
			}
		}
		return s_cache;
	}

	// @return sequence of scoreboard - 1st, 2nd
	public int validSequence(int score){
		int sequence = 0;
		if (slots != null && slots.Length > 0) {
			bool isChanged = false;
			System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
			for(int i=0; i < slots.Length; ++i){
				int sco = PlayerPrefs.GetInt(PREFIX_SCB + ((i+1) < 9 ? "0" : string.Empty) + (i+1));
				// The new score goes before the first stored score strictly below it; e.g. stored
				// 50,30,10 with score 40 give 50,40,30,10 and rank 2. Only the first slots.Length
				// entries are written back, so the lowest drops off. A score that places nowhere
				// returns 0 and stores nothing.
				if(!isChanged && sco < score){
					list.Add(score);
					sequence = i + 1;
					isChanged = true;
				}
				list.Add(sco);
			}
			if(isChanged){
				for(int i=0; i < slots.Length; ++i){
					PlayerPrefs.SetInt(PREFIX_SCB + ((i+1) < 9 ? "0" : string.Empty) + (i+1), list[i]);
				}
				PlayerPrefs.SetInt(PREFIX_LAST_SEQUENCE, sequence - 1);
			}
		}
		return sequence;
	}
}
