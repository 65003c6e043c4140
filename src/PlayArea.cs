/*
 * Forwards clicks on this object's Button to GameController.updateSelection and ignores them while
 * no controller was found at Start or the game is paused. getBoard caches the PLAYAREA-tagged
 * instance.
 */
using UnityEngine;

public class PlayArea : MonoBehaviour
{
	private static PlayArea s_cache;
	private GameController gc;

	// Use this for initialization
	void Start ()
	{
		gc = GameController.GetGameController();

		GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => {
			action();
		});
	}

	public void action ()
	{
		if (gc == null || gc.isPause()) {
			return;
		}

		gc.updateSelection ();
	}

	public static PlayArea getBoard ()
	{
		if (s_cache == null) {
			GameObject obj = GameObject.FindGameObjectWithTag (Tags.PLAYAREA);
			if (obj != null) {
				s_cache = obj.GetComponent<PlayArea> ();
			}
		}
		return s_cache;
	}


}
