/*
 * Sizes the board's GridLayoutGroup and parents tiles to it. rows and columns include a one-cell
 * border on every side, so the visible grid is (columns-2) by (rows-2) and doLayout places only
 * the interior cells.
 */
using UnityEngine;
using System.Collections.Generic;

public class SetupUI : MonoBehaviour
{

	public static SetupUI s_cache;

	public int rows;
	public int columns;

	private float cellWidth;
	private float cellHeight;
	public Sprite[] icons;
	public bool scaleWidthPanel = true; // false scale board

	// Use this for initialization
	void Start ()
	{
		prepareLayout ();
	}

	// CELL SIZE
	public void prepareLayout ()
	{
		UnityEngine.UI.GridLayoutGroup gridLayout = GetComponent<UnityEngine.UI.GridLayoutGroup> ();
		if (gridLayout != null) {
			gridLayout.constraintCount = columns - 2;

			float rWidth = ((RectTransform)transform).rect.width;
			float rHeight = ((RectTransform)transform).rect.height;
			// Square cells use the smaller of width/(columns-2) and height/(rows-2); e.g. an
			// 800x500 panel with 10 columns and 8 rows gives 100 against about 83.3, so the cells
			// are 83.3 square. With scaleWidthPanel true they stretch to 100 by 83.3 instead.
			cellWidth = rWidth / (columns - 2) < rHeight / (rows - 2) ? rWidth / (columns - 2) : rHeight / (rows - 2);
			cellHeight = cellWidth;
			if (scaleWidthPanel) {
				cellWidth = rWidth / (columns - 2);
				cellHeight = rHeight / (rows - 2);
			}
			gridLayout.cellSize = new Vector2 (cellWidth, cellHeight);
		}
	}

	List<GameObject> listChukapi = new List<GameObject> ();

	public void doLayout (GameObject[][] maps)
	{
		// Detaches the previous set, then re-parents tiles in row-major order. SetParent makes
		// each tile the last child, so the grid shows the tiles in maps order.
		CleanUI ();
		for (int i = 1; i < maps.Length - 1; ++i) {
			for (int j = 1; j < maps[i].Length - 1; ++j) {
				GameObject go = maps [i] [j];
				if (go != null) {
					Chukapi chukapi = go.GetComponent<Chukapi> ();
					if (chukapi != null) {
						go.transform.SetParent (transform);
						listChukapi.Add (go);
					}
				}
			}
		}
	}

	public void CleanUI ()
	{
		while (listChukapi.Count > 0) {
			listChukapi [0].transform.SetParent (null);
			listChukapi.RemoveAt (0);
		}
	}

	/// <summary>
	/// Objects added here are not tracked in listChukapi, so CleanUI leaves them attached.
	/// </summary>
	public void addElement(GameObject go){
		go.transform.SetParent (transform);
	}

	public static SetupUI getSetupUI(){
		if (s_cache == null) {
			GameObject obj = GameObject.FindGameObjectWithTag (Tags.ENV);
			if (obj != null) {
				s_cache = obj.GetComponent<SetupUI> ();
			}
		}
		return s_cache;
	}
}
