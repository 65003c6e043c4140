/*
 * Opens the menu prefab for game over, completion and pause, and clears menus on a new game, as
 * GameController's hooks call for. Each menu is instantiated, registered with MenuManager and
 * parented to this object without keeping its world position. The over and completed variants set
 * a caption and hide the resume button.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Filled by getGameManager; until that lookup succeeds the menu methods do nothing.
	/// </summary>
	public static GameManager s_cache;

	public GameObject prefabMenus;

	public void onNewGame() {
		MenuManager.removeAll();
	}

	public void onGameComplete() {
		if(s_cache != null) {
			GameObject go = Instantiate(prefabMenus, Vector3.zero, Quaternion.identity) as GameObject;
			if(go != null) {
				MenuManager.showMenu(go);
				MenuPanel menuPanel = go.GetComponent<MenuPanel>();
				menuPanel.setCaption("GAME COMPLETED");
				menuPanel.showResume(false);

				go.transform.SetParent(transform, false);
			}
		}
	}

	public void onGameOver() {
		if(s_cache != null) {
			GameObject go = Instantiate(prefabMenus, Vector3.zero, Quaternion.identity) as GameObject;
			if(go != null) {
				MenuManager.showMenu(go);
				MenuPanel menuPanel = go.GetComponent<MenuPanel>();
				menuPanel.setCaption("GAME OVER");
				menuPanel.showResume(false);

				go.transform.SetParent(transform, false);
			}
		}
	}

	public void onGamePause(bool pause) {
		// Unpausing opens nothing; only pausing shows a menu.
		if(s_cache != null && pause) {
			GameObject go = Instantiate(prefabMenus, Vector3.zero, Quaternion.identity) as GameObject;
			if(go != null) {
				MenuManager.showMenu(go);
				go.transform.SetParent(transform, false);
			}
		}
	}

	public static GameManager getGameManager() {
		if(s_cache == null) {
			GameObject go = GameObject.FindGameObjectWithTag(Tags.GAMEMANAGER);
			if(go != null) {
				s_cache = go.GetComponent<GameManager>();
			}
		}

		return s_cache;
	}
}
