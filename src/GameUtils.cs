/*
 * Holds the static board logic for a pair-matching grid. maps is indexed [row][col], and each cell
 * carries a Chukapi whose getID() is negative when the cell is empty. checkPair finds the shortest
 * link of at most three straight legs between two tiles with the same ID, built from the free
 * ranges of getVerticalLine/getHorizontalLine and the clearance tests of
 * checkHorizontal/checkVertical. isNoWay and findPath run checkPair over same-ID pairs. The
 * mapChange methods rearrange tiles through swapPosition, which keeps each tile's row/col fields,
 * its transform position and its maps slot in step, and most of them then call SetupUI.doLayout so
 * the grid UI follows maps.
 */
using UnityEngine;
using System.Collections;

class GameUtils
{
	/// <summary>
	/// Play time value that ProgressBar reads every frame and divides by Config.MAX_TIME to set its
	/// slider.
	/// </summary>
	public static float totalTime;

	/// <summary>
	/// Starts at level 1; being static, its value lives for the whole run rather than with any
	/// scene object.
	/// </summary>
	public static int currentLevel = 1;

	/**
	 * 1 - Check is pair - p1 and p2
	 * 2 - Find a way - path is line or 2 corners turn (3 line)
	 * 3 - return result
	 */
	public static ArrayList checkPair (GameObject[][] maps, GameObject p1, GameObject p2)
	{
		// Length of the best path found so far; 0 means none yet, since a path between two
		// distinct cells is always longer than zero.
		float min = 0;
		ArrayList result = new ArrayList ();

		// get value is image of Chukapi
		Chukapi chukapi1 = p1.GetComponent<Chukapi> ();
		Chukapi chukapi2 = p2.GetComponent<Chukapi> ();

		int type1 = chukapi1.getID ();
		int type2 = chukapi2.getID ();
		// Tiles with different IDs never match, so an empty list comes back without any search.
		if (type1 != type2) {
			return result;
		}

		// AND find a way

		// find vertical range for p1
		int[] line1 = getVerticalLine (maps, chukapi1.row, chukapi1.col);
		int s1 = line1 [0];
		int e1 = line1 [1];

		// find vertical range for p2
		int[] line2 = getVerticalLine (maps, chukapi2.row, chukapi2.col);
		int s2 = line2 [0];
		int e2 = line2 [1];

		// The overlap of both vertical free ranges gives the rows l that each tile can reach along
		// its own column; e.g. ranges [0,2] and [1,4] give rows 1 to 2. With no overlap start >
		// end and the loop does nothing.
		int start = s1 > s2 ? s1 : s2;
		int end = e1 > e2 ? e2 : e1;

		// one and two only name the two endpoints that checkHorizontal may step over;
		// checkHorizontal tests both the same way, so their order does not change the result.
		Chukapi one = chukapi1.row < chukapi2.row ? chukapi1 : chukapi2;
		Chukapi two = chukapi1.row < chukapi2.row ? chukapi2 : chukapi1;

		// Each candidate row l forms the path p1 -> (l, col1) -> (l, col2) -> p2. The two vertical
		// legs are already clear because of how the ranges were built, so only the horizontal leg
		// on row l is tested; a straight line or a single turn arises when l equals a tile's own
		// row.
		for (int l = start; l <= end; l++) {
			if (checkHorizontal (maps, chukapi1.getID (), l, chukapi1.col, chukapi2.col, one, two)) {
				// Example: p1 at (2,1) and p2 at (4,3). l = 1 gives 1 + 2 + 3 = 6, while l = 2
				// gives 0 + 2 + 2 = 4, which replaces it.
				float tmp = getDistanceOfPath (new Vector3 (chukapi1.row, chukapi1.col, 0), new Vector3 (l, chukapi1.col, 0),
					new Vector3 (l, chukapi2.col, 0), new Vector3 (chukapi2.row, chukapi2.col, 0));
				bool isChange = false;
				// Only a strictly shorter path replaces the stored one, so among equal lengths the
				// first found is kept.
				if (min == 0) {
					min = tmp;
					isChange = true;
				} else if (min > tmp) {
					min = tmp;
					isChange = true;
				}
				if (isChange) {
					// A found path is stored as four cells: start, first corner, second corner,
					// end. Corners may coincide with the endpoints.
					result.Clear ();
					result.Add (maps [chukapi1.row] [chukapi1.col]);
					result.Add (maps [l] [chukapi1.col]);
					result.Add (maps [l] [chukapi2.col]);
					result.Add (maps [chukapi2.row] [chukapi2.col]);
				}
			}
		}

		// find horizontal range for p1
		line1 = getHorizontalLine (maps, chukapi1.row, chukapi1.col);
		s1 = line1 [0];
		e1 = line1 [1];

		// find horizontal range for p2
		line2 = getHorizontalLine (maps, chukapi2.row, chukapi2.col);
		s2 = line2 [0];
		e2 = line2 [1];

		// Second pass is the same search turned sideways: it uses the shared free column ranges
		// and tests the vertical leg in each column l. It competes with the first pass through the
		// shared min, so the shorter of the two kinds of path wins.
		start = s1 > s2 ? s1 : s2;
		end = e1 > e2 ? e2 : e1;

		one = (chukapi1.col < chukapi2.col ? chukapi2 : chukapi1);
		two = (chukapi1.col < chukapi2.col ? chukapi1 : chukapi2);

		for (int l = start; l <= end; l++) {
			if (checkVertical (maps, chukapi1.getID (), l, chukapi1.row, chukapi2.row, one, two)) {
				float tmp = getDistanceOfPath (new Vector3 (chukapi1.row, chukapi1.col, 0), new Vector3 (chukapi1.row, l, 0),
					new Vector3 (chukapi2.row, l, 0), new Vector3 (chukapi2.row, chukapi2.col, 0));
				bool isChange = false;
				if (min == 0) {
					min = tmp;
					isChange = true;
				} else if (min > tmp) {
					min = tmp;
					isChange = true;
				}
				if (isChange) {
					result.Clear ();
					result.Add (maps [chukapi1.row] [chukapi1.col]);
					result.Add (maps [chukapi1.row] [l]);
					result.Add (maps [chukapi2.row] [l]);
					result.Add (maps [chukapi2.row] [chukapi2.col]);
				} 
			}
		}

		// co 2 cach di --> chon tuyen duong ngan nhat
		return result;
	}

	/// <summary>
	/// Sums the three leg lengths. Each leg is axis-aligned on (row, col) coordinates, so each
	/// Distance equals the number of cells the leg spans.
	/// </summary>
	public static float getDistanceOfPath (Vector3 p1, Vector3 p2, Vector3 p3, Vector3 p4)
	{
		return Mathf.Abs (Vector3.Distance (p1, p2)) + Mathf.Abs (Vector3.Distance (p2, p3)) + Mathf.Abs (Vector3.Distance (p3, p4));
	}

	/// <summary>
	/// Returns [top, bottom], the rows reachable from row start in column col through empty cells,
	/// including start itself. E.g. if rows 0 and 1 are empty above a tile at row 2 and row 3 is
	/// occupied, the result is [0, 2]. The downward scan stops before SetupUI.rows and is skipped
	/// when no SetupUI is found, which leaves the bottom at start. Every cell scanned must hold a
	/// Chukapi.
	/// </summary>
	public static int[] getVerticalLine (GameObject[][] maps, int start, int col)
	{
		int[] result = new int[2];
		result [0] = start;
		result [1] = start;
		for (int l = start - 1; l >= 0; --l) {
			GameObject go = maps [l] [col];
			Chukapi chukapi = go.GetComponent<Chukapi> ();
			// Any occupied cell, even one with the same ID, ends the range, so a range never
			// passes through another tile.
			if (chukapi.getID () >= 0) {
				break;
			}
			result [0] = l;
		}
		SetupUI suiObj = SetupUI.getSetupUI ();
		if (suiObj != null) {
			for (int l = start + 1; l < suiObj.rows; ++l) {
				GameObject go = maps [l] [col];
				Chukapi chukapi = go.GetComponent<Chukapi> ();
				if (chukapi.getID () >= 0) {
					break;
				}
				result [1] = l;
			}
		}

		return result;
	}

	/// <summary>
	/// Column counterpart of getVerticalLine: returns [left, right], the columns reachable along
	/// row through empty cells, bounded on the right by SetupUI.columns.
	/// </summary>
	public static int[] getHorizontalLine (GameObject[][] maps, int row, int start)
	{
		int[] result = new int[2];
		result [0] = start;
		result [1] = start;
		for (int l = start - 1; l >= 0; --l) {
			GameObject go = maps [row] [l];
			Chukapi chukapi = go.GetComponent<Chukapi> ();
			if (chukapi.getID () >= 0) {
				break;
			}
			result [0] = l;
		}
		SetupUI suiObj = SetupUI.getSetupUI ();
		if (suiObj != null) {
			for (int l = start + 1; l < suiObj.columns; ++l) {
				GameObject go = maps [row] [l];
				Chukapi chukapi = go.GetComponent<Chukapi> ();
				if (chukapi.getID () >= 0) {
					break;
				}
				result [1] = l;
			}
		}
		return result;
	}

	/// <summary>
	/// Tests whether row can be crossed between columns start and end, in either order and
	/// including both. Empty cells pass, and so do the cells of the two endpoints current and
	/// target; any other tile blocks, whatever its ID.
	/// </summary>
	public static bool checkHorizontal (GameObject[][] maps, int type, int row, int start, int end, Chukapi current, Chukapi target)
	{
		if (start > end) {
			int tmp = start;
			start = end;
			end = tmp;
		}
		for (int i = start; i <= end; ++i) {
			GameObject go = maps [row] [i];
			Chukapi chukapi = go.GetComponent<Chukapi> ();
			if (chukapi.getID () >= 0) { /// CO O GACH 
				if (chukapi.getID () != type) { /// KHAC LOAI GACH -- CAN DIEM
					return false;
				} else { /// CUNG LOAI -- CHECK DIEM
					if (chukapi.row == current.row && chukapi.col == current.col) {
						continue;
					} 
					if (chukapi.row == target.row && chukapi.col == target.col) {
						continue;
					} 
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Column counterpart of checkHorizontal, scanning rows start..end in column col.
	/// </summary>
	public static bool checkVertical (GameObject[][] maps, int type, int col, int start, int end, Chukapi current, Chukapi target)
	{
		if (start > end) {
			int tmp = start;
			start = end;
			end = tmp;
		}
		for (int i = start; i <= end; ++i) {
			GameObject go = maps [i] [col];
			Chukapi chukapi = go.GetComponent<Chukapi> ();
			if (chukapi.getID () >= 0) { /// CO O GACH 
				if (chukapi.getID () != type) { /// KHAC LOAI GACH -- CAN DIEM
					return false;
				} else { /// CUNG LOAI -- CHECK DIEM
					if (chukapi.row == current.row && chukapi.col == current.col) {
						continue;
					} 
					if (chukapi.row == target.row && chukapi.col == target.col) {
						continue;
					} 
					return false;
				}
			}
		}
		return true;
	}

	// random
	public static void randomMap (GameObject[][] maps)
	{
		// to record new arraylist
		GameObject[][] nMaps = new GameObject[maps.Length][];
		for (int l = 0; l < maps.Length; ++l) {
			nMaps [l] = new GameObject[maps [l].Length];
		}

		// create lookup table
		ArrayList list = new ArrayList ();
		for (int l = 0; l < maps.Length; ++l) {
			for (int j = 0; j < maps[l].Length; ++j) {
				GameObject go = maps [l] [j];
				Chukapi chukapi = go.GetComponent<Chukapi> ();
				if (chukapi == null || chukapi.getID () < 0) {
					continue;
				}
				list.Add (go);
			}
		}

		// shuffle
		for (int l = 0; l < (list.Count - 1); ++l) {
			GameObject g1 = (GameObject)list [l];
			GameObject g2 = (GameObject)list [Random.Range (l + 1, list.Count)];
			swapPosition (maps, g1, g2);
		}
	}

	/// <summary>
	/// Returns true when no same-ID pair on the board can be linked, which includes an empty board,
	/// and stops at the first pair that can. Because it calls checkPair for each same-ID pair, its
	/// cost grows with the square of the tile count.
	/// </summary>
	public static bool isNoWay (GameObject[][] maps)
	{
		ArrayList list = new ArrayList ();
		for (int l = 0; l < maps.Length; ++l) {
			for (int j = 0; j < maps[l].Length; ++j) {
				GameObject go = maps [l] [j];
				Chukapi chukapi = go.GetComponent<Chukapi> ();
				if (chukapi == null || chukapi.getID () < 0) {
					continue;
				}
				list.Add (go);
			}
		}
		for (int l = 0; l < list.Count; ++l) {
			GameObject go1 = (GameObject)list [l];
			Chukapi chukapi1 = go1.GetComponent<Chukapi> ();
			for (int j = l + 1; j < list.Count; ++j) {
				GameObject go2 = (GameObject)list [j];
				Chukapi chukapi2 = go2.GetComponent<Chukapi> ();
				if (chukapi1.getID () != chukapi2.getID ()) {
					continue;
				}
				ArrayList result = checkPair (maps, go1, go2);
				if (result.Count > 0) {
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// True when no cell holds a tile with ID 0 or more; cells without a Chukapi count as empty.
	/// </summary>
	public static bool IsMapCompleted (GameObject[][] maps)
	{
		for (int l = 0; l < maps.Length; ++l) {
			for (int j = 0; j < maps[l].Length; ++j) {
				GameObject go = maps [l] [j];
				Chukapi chukapi = go.GetComponent<Chukapi> ();
				if (chukapi == null || chukapi.getID () < 0) {
					continue;
				}
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Swaps two tiles completely: their world positions, their row/col fields and their slots in
	/// maps. g1's old row/col is copied first because it is overwritten before g2 takes it. The
	/// maps writes use the new fields, so they rely on each tile's row/col having matched its slot
	/// beforehand.
	/// </summary>
	public static void swapPosition (GameObject[][] maps, GameObject g1, GameObject g2)
	{
		Vector3 tmp = g1.transform.position;
		g1.transform.position = g2.transform.position;
		g2.transform.position = tmp;

		Chukapi chukapi1 = g1.GetComponent<Chukapi> ();
		Chukapi chukapi2 = g2.GetComponent<Chukapi> ();

		// backup
		int row = chukapi1.row;
		int col = chukapi1.col;

		chukapi1.row = chukapi2.row;
		chukapi1.col = chukapi2.col;

		chukapi2.row = row;
		chukapi2.col = col;

		maps [chukapi1.row] [chukapi1.col] = g1;
		maps [chukapi2.row] [chukapi2.col] = g2;
	}


	public static void mapChange01 (GameObject[][] maps)
	{
	}

	/// <summary>
	/// Packs tiles in each column toward row 1. Scanning down from row 1, each empty cell takes the
	/// nearest tile below it. When col1 and col2 are both positive, only those two columns move;
	/// otherwise every column from 1 on does.
	/// </summary>
	public static void mapChange02 (GameObject[][] maps, int col1, int col2)
	{
		SetupUI suiObj = SetupUI.getSetupUI ();
		if (suiObj == null) {
			return;
		}
		for (int i = 1; i < suiObj.columns; ++i) {
			if(col1 > 0 && col2 > 0 && i != col1 && i != col2){
				continue;
			}
			for (int j = 1; j < suiObj.rows; ++j) {
				GameObject o1 = maps [j] [i];
				Chukapi chukapi1 = o1.GetComponent<Chukapi> ();
				if (chukapi1.getID () >= 0) {
					continue;
				}
				GameObject o2 = null;
				for (int k = j + 1; k < suiObj.rows; ++k) {
					GameObject tmp = maps [k] [i];
					Chukapi tmpChuka = tmp.GetComponent<Chukapi> ();
					if (tmpChuka.getID () >= 0) {
						o2 = tmp;
						break;
					}
				}
				if (o2 == null) {
					// No tile lies below this empty cell, so the rest of the column is already
					// packed and the scan moves on to the next column.
					break;
				}
				GameUtils.swapPosition (maps, o1, o2);
			}
		}
		// The swaps move transforms, but the grid places tiles by child order, so doLayout
		// re-parents them in maps order to make the screen match.
		suiObj.doLayout (maps);
	}

	/// <summary>
	/// Mirror of mapChange02: packs tiles in each chosen column toward row rows-2, scanning upward
	/// and pulling the nearest tile above into each empty cell.
	/// </summary>
	public static void mapChange03 (GameObject[][] maps, int col1, int col2)
	{
		SetupUI suiObj = SetupUI.getSetupUI ();
		if (suiObj == null) {
			return;
		}
		for (int i = 1; i < suiObj.columns; ++i) {
			if(col1 > 0 && col2 > 0 && i != col1 && i != col2){
				continue;
			}
			for (int j = suiObj.rows - 2; j >= 1; --j) {
				GameObject o1 = maps [j] [i];
				Chukapi chukapi1 = o1.GetComponent<Chukapi> ();
				if (chukapi1.getID () >= 0) {
					continue;
				}
				GameObject o2 = null;
				for (int k = j - 1; k >= 1; --k) {
					GameObject tmp = maps [k] [i];
					Chukapi tmpChuka = tmp.GetComponent<Chukapi> ();
					if (tmpChuka.getID () >= 0) {
						o2 = tmp;
						break;
					}
				}
				if (o2 == null) {
					break;
				}
				GameUtils.swapPosition (maps, o1, o2);
			}
		}
		suiObj.doLayout (maps);
	}

	/// <summary>
	/// Row version of mapChange02: packs tiles in each chosen row toward column 1. The chosen rows
	/// are all rows from 1 on, or only row1 and row2 when both are positive.
	/// </summary>
	public static void mapChange04 (GameObject[][] maps, int row1, int row2)
	{
		SetupUI suiObj = SetupUI.getSetupUI ();
		if (suiObj == null) {
			return;
		}
		for (int i = 1; i < suiObj.rows; ++i) {
			if(row1 > 0 && row2 > 0 && i != row1 && i != row2){
				continue;
			}
			for (int j = 1; j < suiObj.columns; ++j) {
				GameObject o1 = maps [i] [j];
				Chukapi chukapi1 = o1.GetComponent<Chukapi> ();
				if (chukapi1.getID () >= 0) {
					continue;
				}
				GameObject o2 = null;
				for (int k = j + 1; k < suiObj.columns; ++k) {
					GameObject tmp = maps [i] [k];
					Chukapi tmpChuka = tmp.GetComponent<Chukapi> ();
					if (tmpChuka.getID () >= 0) {
						o2 = tmp;
						break;
					}
				}
				if (o2 == null) {
					break;
				}
				GameUtils.swapPosition (maps, o1, o2);
			}
		}
		suiObj.doLayout (maps);
	}

	/// <summary>
	/// Packs tiles in each chosen row toward column columns-2, pulling the nearest tile on the left
	/// into each empty cell.
	/// </summary>
	public static void mapChange05 (GameObject[][] maps, int row1, int row2)
	{
		SetupUI suiObj = SetupUI.getSetupUI ();
		if (suiObj == null) {
			return;
		}
		for (int i = 1; i < suiObj.rows; ++i) {
			if(row1 > 0 && row2 > 0 && i != row1 && i != row2){
				continue;
			}
			for (int j = suiObj.columns - 2; j >= 1; --j) {
				GameObject o1 = maps [i] [j];
				Chukapi chukapi1 = o1.GetComponent<Chukapi> ();
				if (chukapi1.getID () >= 0) {
					continue;
				}
				GameObject o2 = null;
				for (int k = j - 1; k >= 1; --k) {
					GameObject tmp = maps [i] [k];
					Chukapi tmpChuka = tmp.GetComponent<Chukapi> ();
					if (tmpChuka.getID () >= 0) {
						o2 = tmp;
						break;
					}
				}
				if (o2 == null) {
					break;
				}
				GameUtils.swapPosition (maps, o1, o2);
			}
		}
		suiObj.doLayout (maps);
	}

	/// <summary>
	/// Splits each chosen row at columns/2. The left half packs toward column 1 and the right half
	/// toward column columns-2; e.g. with 10 columns, columns 1-4 pack left and 5-8 pack right, so
	/// no tile crosses the middle.
	/// </summary>
	public static void mapChange06 (GameObject[][] maps, int row1, int row2)
	{
		SetupUI suiObj = SetupUI.getSetupUI ();
		if (suiObj == null) {
			return;
		}
		for (int i = 1; i < suiObj.rows; ++i) {
			if(row1 > 0 && row2 > 0 && i != row1 && i != row2){
				continue;
			}
			for (int j = 1; j < suiObj.columns / 2; ++j) {
				GameObject o1 = maps [i] [j];
				Chukapi chukapi1 = o1.GetComponent<Chukapi> ();
				if (chukapi1.getID () >= 0) {
					continue;
				}
				GameObject o2 = null;
				for (int k = j + 1; k < suiObj.columns / 2; ++k) {
					GameObject tmp = maps [i] [k];
					Chukapi tmpChuka = tmp.GetComponent<Chukapi> ();
					if (tmpChuka.getID () >= 0) {
						o2 = tmp;
						break;
					}
				}
				if (o2 == null) {
					break;
				}
				GameUtils.swapPosition (maps, o1, o2);
			}
		}
		for (int i = 1; i < suiObj.rows; ++i) {
			if(row1 > 0 && row2 > 0 && i != row1 && i != row2){
				continue;
			}
			for (int j = suiObj.columns - 2; j >= suiObj.columns / 2; --j) {
				GameObject o1 = maps [i] [j];
				Chukapi chukapi1 = o1.GetComponent<Chukapi> ();
				if (chukapi1.getID () >= 0) {
					continue;
				}
				GameObject o2 = null;
				for (int k = j - 1; k >= suiObj.columns / 2; --k) {
					GameObject tmp = maps [i] [k];
					Chukapi tmpChuka = tmp.GetComponent<Chukapi> ();
					if (tmpChuka.getID () >= 0) {
						o2 = tmp;
						break;
					}
				}
				if (o2 == null) {
					break;
				}
				GameUtils.swapPosition (maps, o1, o2);
			}
		}
		suiObj.doLayout (maps);
	}

	/// <summary>
	/// Splits each chosen column at rows/2. Rows rows/2 .. rows-2 pack toward rows-2 and rows 1 ..
	/// rows/2-1 pack toward row 1; e.g. with 8 rows, rows 4-6 pack toward row 6 and rows 1-3 toward
	/// row 1.
	/// </summary>
	public static void mapChange07 (GameObject[][] maps, int col1, int col2)
	{
		SetupUI suiObj = SetupUI.getSetupUI ();
		if (suiObj == null) {
			return;
		}
		for (int i = 1; i < suiObj.columns; ++i) {
			if(col1 > 0 && col2 > 0 && i != col1 && i != col2){
				continue;
			}
			for (int j = suiObj.rows - 2; j >= suiObj.rows / 2; --j) {
				GameObject o1 = maps [j] [i];
				Chukapi chukapi1 = o1.GetComponent<Chukapi> ();
				if (chukapi1.getID () >= 0) {
					continue;
				}
				GameObject o2 = null;
				for (int k = j - 1; k >= suiObj.rows / 2; --k) {
					GameObject tmp = maps [k] [i];
					Chukapi tmpChuka = tmp.GetComponent<Chukapi> ();
					if (tmpChuka.getID () >= 0) {
						o2 = tmp;
						break;
					}
				}
				if (o2 == null) {
					break;
				}
				GameUtils.swapPosition (maps, o1, o2);
			}
		}
		for (int i = 1; i < suiObj.columns; ++i) {
			if(col1 > 0 && col2 > 0 && i != col1 && i != col2){
				continue;
			}
			for (int j = 1; j < suiObj.rows / 2; ++j) {
				GameObject o1 = maps [j] [i];
				Chukapi chukapi1 = o1.GetComponent<Chukapi> ();
				if (chukapi1.getID () >= 0) {
					continue;
				}
				GameObject o2 = null;
				for (int k = j + 1; k < suiObj.rows / 2; ++k) {
					GameObject tmp = maps [k] [i];
					Chukapi tmpChuka = tmp.GetComponent<Chukapi> ();
					if (tmpChuka.getID () >= 0) {
						o2 = tmp;
						break;
					}
				}
				if (o2 == null) {
					break;
				}
				GameUtils.swapPosition (maps, o1, o2);
			}
		}
		suiObj.doLayout (maps);
	}

	/// <summary>
	/// Rotate
	/// </summary>
	public static void mapChange08 (GameObject[][] maps)
	{
		SetupUI suiObj = SetupUI.getSetupUI ();
		if (suiObj == null) {
			return;
		}
		// In each interior row, the chain of adjacent swaps carries the tile at column 0 to column
		// columns-2 while the others step left, and the last swap brings it back. As a result
		// columns 1 .. columns-2 rotate left by one and column 0 is unchanged. Example with 6
		// columns and a,b,c,d,e in columns 0-4: b,c,d,e,a after the chain, then a,c,d,e,b. Each
		// call reads maps[i][j] afresh, so it sees the previous swap's result.
		for (int i = 1; i < suiObj.rows - 1; ++i) {
			for (int j = 0; j < suiObj.columns - 2; ++j) {
				swapPosition (maps, maps [i] [j], maps [i] [j + 1]);
			}
			swapPosition (maps, maps [i] [0], maps [i] [suiObj.columns - 2]);
		}
		suiObj.doLayout (maps);
	}

	public static void mapChange09 (GameObject[][] maps)
	{
		SetupUI suiObj = SetupUI.getSetupUI ();
		if (suiObj == null) {
			return;
		}
		// Same rotation along columns: in each interior column, rows 1 .. rows-2 shift up by one
		// and the tile from row 1 wraps to row rows-2.
		for (int i = 1; i < suiObj.columns - 1; ++i) {
			for (int j = 0; j < suiObj.rows - 2; ++j) {
				swapPosition (maps, maps [j] [i], maps [j + 1] [i]);
			}
			swapPosition (maps, maps [0] [i], maps [suiObj.rows - 2] [i]);
		}
		suiObj.doLayout (maps);
	}

	/// <summary>
	/// Random
	/// </summary>
	public static void mapChange10 (GameObject[][] maps)
	{
		SetupUI suiObj = SetupUI.getSetupUI ();
		if (suiObj == null) {
			return;
		}

		// randomMap only moves transforms and maps slots. doLayout then rebuilds the grid order,
		// and each interior tile that is still occupied plays its animation.
		GameUtils.randomMap (maps);
		suiObj.doLayout (maps);

		for (int i = 1; i < suiObj.rows - 1; ++i) {
			for (int j = 1; j < suiObj.columns - 1; ++j) {
				GameObject go = maps [i] [j];
				Chukapi chukapi = go.GetComponent<Chukapi> ();
				if (chukapi == null || chukapi.getID () < 0) {
					continue;
				}
				chukapi.makeAnimation ();
			}
		}
	}

	public static void mapChange11 (GameObject[][] maps)
	{
	}

	/// <summary>
	/// Returns the first joinable pair found, or an empty list.
	/// </summary>
	public static ArrayList findPath (GameObject[][] maps)
	{
		ArrayList result = new ArrayList();
		ArrayList list = new ArrayList ();
		for (int l = 0; l < maps.Length; ++l) {
			for (int j = 0; j < maps[l].Length; ++j) {
				GameObject go = maps [l] [j];
				Chukapi chukapi = go.GetComponent<Chukapi> ();
				if (chukapi == null || chukapi.getID () < 0) {
					continue;
				}
				list.Add (go);
			}
		}
		// Pairs are tried in row-major order of the first tile. The list returned is checkPair's
		// shortest path for that first linkable pair, not the shortest over the whole board.
		for (int l = 0; l < list.Count; ++l) {
			GameObject go1 = (GameObject)list [l];
			Chukapi chukapi1 = go1.GetComponent<Chukapi> ();
			for (int j = l + 1; j < list.Count; ++j) {
				GameObject go2 = (GameObject)list [j];
				Chukapi chukapi2 = go2.GetComponent<Chukapi> ();
				if (chukapi1.getID () != chukapi2.getID ()) {
					continue;
				}
				result = checkPair (maps, go1, go2);
				if (result.Count > 0) {
					return result;
				}
			}
		}
		return result;
	}
}
