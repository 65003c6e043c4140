/*
 * One grid cell: id -1 means empty, and any other id picks the icon sprite from SetupUI's icon
 * array. GameController reads row, col and id, empties cells with destroy and refills them with
 * setID plus makeAnimation; a click on the cell goes back to GameController through select.
 */
using UnityEngine;
using UnityEngine.UI;

public class Chukapi : MonoBehaviour {

	public int row;
	public int col;
	public bool startAnimation;
	/// <summary>
	/// Cells start empty until makeGO calls setID.
	/// </summary>
	private int id = -1;
	private bool selected;


	public Image icon;
	public Image hint;

	public float animationSpeed = 2;

	// Use this for initialization
	void Start () {
		if(hint != null && hint.gameObject.activeSelf) {
			hint.gameObject.SetActive(false);
		}
	}
	
	public void destroy() {
		setID(-1);
		if(hint != null) {
			hint.gameObject.SetActive(false);
		}
		selected = false;
	}

	// Update is called once per frame
	void Update () {
		if(startAnimation) {
			Vector3 scale = icon.transform.localScale;
			// The icon grows by animationSpeed per second: at 2 it goes from 0 to full size in
			// half a second, then snaps to exactly 1 and stops.
			scale.x += Time.deltaTime * animationSpeed;
			scale.y += Time.deltaTime * animationSpeed;
			if(scale.x >= 1 || scale.y >= 1) {
				scale.x = 1;
				scale.y = 1;
				startAnimation = false;
			}

			icon.transform.localScale = scale;
		}
	}

	public void makeAnimation() {
		startAnimation = true;
		if(icon != null) {
			Vector3 scale = icon.transform.localScale;
			scale.x = 0;
			scale.y = 0;
			icon.transform.localScale = scale;
		}
	}

	public int getID() {
		return id;
	}

	// id = -1 invalid type
	public void setID(int id) {
		this.id = id;

		SetupUI setup = SetupUI.getSetupUI();
		// Any id outside the icon array, including -1, hides the icon instead of indexing the
		// array.
		if(setup != null && id >= 0 && id < setup.icons.Length) {
			if(icon != null) {
				icon.sprite = setup.icons[id];
				icon.gameObject.SetActive(true);
			}
		} else {
			if(icon != null) {
				icon.gameObject.SetActive(false);
			}
		}

	}

	public void setSelected(bool b) {
		selected = b;
		if(hint != null) {
			// The hint image is the visible selection highlight.
			hint.gameObject.SetActive(b);
		}
	}

	public bool isSelected() {
		return selected;
	}

	public void select() {
		GameController gameController = GameController.GetGameController();
		if(gameController != null) {
			// A click on an empty cell cancels the current selection instead of selecting.
			if(id >= 0) {
				gameController.selectChukapi(gameObject);
			} else {
				gameController.deselect();
			}
		}
	}
}
