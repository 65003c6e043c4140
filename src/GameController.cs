/*
 * Runs the pair-matching game: it builds a grid of tile objects inside an empty border ring,
 * handles two-click selection, removes matched pairs, and drives levels, lives, the time limit and
 * the end of the game. A click reaches selectChukapi, and a match scores a point. It then calls
 * either next_level or changeState, which applies the level's grid shift and reshuffles until
 * GameUtils.isNoWay reports a move, costing one life per reshuffle. Update advances the shared
 * GameUtils.totalTime and a separate counter that periodically refills empty cells through
 * addExtra. Level and elapsed time live in static GameUtils fields, while g1 and g2 hold the
 * current selection.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour {

	private static GameController s_cache;

	/// <summary>
	/// The grid is indexed [row][col]; the outer ring is always created with id -1.
	/// </summary>
	private GameObject[][] maps;
	/// <summary>
	/// g1 is the first selected tile; g2 is set only while a second click is checked and is cleared
	/// again before selectChukapi returns.
	/// </summary>
	private GameObject g1, g2;
	private ArrayList listOfValidPath;

	public GameObject 	prefabChukapi;
	public GameObject 	prefabLineRenderer;
	public GameObject 	groupEmpties;

	public AudioClip audio_NotMatched;
	public AudioClip audio_Matched;
	public AudioClip audio_RandomMap;
	public AudioClip audio_UndoSelectionChukapi;
	public AudioClip audio_LevelCompleted;
	public AudioClip audio_GameCompleted;
	public AudioClip audio_GameOver;

	/// <summary>
	/// These are the line objects drawing the last matched path, one per segment, reused until
	/// clearValidPath destroys them.
	/// </summary>
	private ArrayList listPathRenderer = null;
	/// <summary>
	/// Set by gameOver and gameCompleted, this flag stops the timer, right-click deselection and
	/// next_level. It also tells newGame the score was already submitted.
	/// </summary>
	public bool gameEnded;
	/// <summary>
	/// Seconds since the last refill or reset, compared against 40 s, or against
	/// timelimitForLevel11 on level 11.
	/// </summary>
	private float timeExtraAdded;

	private float timelimitForLevel11 = 8.0f; // only for level 11

	// Use this for initialization
	void Start () {
		newGame();
	}

	// start new game
	public void newGame() {
		// A game that has ended has already put its score on the scoreboard in endgame().
		bool scoreSubmitted = gameEnded;
		gameEnded = false;
		AdController.showBanner();
		timeExtraAdded = 0;
		GameUtils.currentLevel = 1;
		listOfValidPath = new ArrayList();
		GameUtils.totalTime = 0;

		BgChanger bgChanger = BgChanger.GetBgChanger();
		if(bgChanger != null) {
			bgChanger.changeBg(GameUtils.currentLevel);
		}

		Board board = Board.getBoard();
		if(board != null) {
			board.updateLevel(GameUtils.currentLevel);
		}

		ScoreBoard scoreboard = ScoreBoard.getScoreBoard();
		if(scoreboard != null) {
			// Restarting mid-game submits the running score here, which must happen before
			// board.reset below zeroes it.
			if(board != null && !scoreSubmitted) {
				scoreboard.validSequence(board.getScore());
			}
			scoreboard.updateScoreBoard();
		}

		if(board != null) {
			board.reset();
		}

		GameManager gameManager = GameManager.getGameManager();
		if(gameManager != null) {
			gameManager.onNewGame();
		}

		// Destroys any previous grid and builds a fresh shuffled one.
		initRandomPkc();

		// Reshuffles until at least one pair is reachable; unlike changeState this costs no lives.
		while(GameUtils.isNoWay(maps)) {
			GameUtils.randomMap(maps);
		}

		SetupUI setup = SetupUI.getSetupUI();
		if(setup != null) {
			setup.doLayout(maps);
		}

		// Clears the pause flag and shows the grid UI; onGamePause(false) opens no menu.
		onPause(false);
	}

	// this.maps
	private void initRandomPkc() {
		// Every old tile object is destroyed, border cells included, before the array is dropped.
		if(maps != null && maps.Length > 0) {
			for(int i=0; i<maps.Length; i++) {
				for(int j=0; j<maps[i].Length; j++) {
					Destroy(maps[i][j]);
				}
			}
		}
		maps = null;

		SetupUI setup = SetupUI.getSetupUI();
		if(setup != null) {
			ArrayList list = new ArrayList();
			// Only interior cells get tiles: with 10 rows and 18 columns that is 8 × 16 = 128
			// cells, so 64 pairs. Each type is added twice, so every type count is even; with an
			// odd cell count the last interior cell stays empty.
			int total = (setup.rows-2) * (setup.columns-2);
			for(int i=0;i<total/2;i++) {
				int n = Random.Range(0, setup.icons.Length);
				list.Add(n);
				list.Add(n);
			}

			// Shuffles by repeatedly moving a randomly chosen entry from list to list2.
			ArrayList list2 = new ArrayList();
			while(list.Count > 0) {
				int index = Random.Range(0, list.Count - 1);
				list2.Add(list[index]);
				list.RemoveAt(index);
			}

			maps = new GameObject[setup.rows][];

			for(int i=0; i<setup.rows; i++) {
				maps[i] = new GameObject[setup.columns];

				for(int j=0; j<setup.columns; j++) {
					bool isBorder = false;
					if(i == 0 || i == setup.rows - 1 || j == 0 || j == setup.columns - 1) {
						isBorder = true;
					}

					int type = -1;
					if(!isBorder && list2.Count > 0) {
						// Types are taken from the end of list2 and removed only after placement,
						// so empty cells consume none.
						type = (int)list2[list2.Count-1];
					}

					GameObject go = makeGO(type, i, j);
					maps[i][j] = go;
					if(type >= 0) {
						list2.RemoveAt(list2.Count-1);
					}
				}
			}

			// Lays out the new objects; newGame and next_level lay out again only after a
			// reshuffle.
			setup.doLayout(maps);
		}
	}

	public GameObject makeGO(int type, int row, int col) {
		// Every cell, empty or not, gets its own instance; an empty cell just has id -1 and a
		// hidden icon.
		GameObject go = Instantiate(prefabChukapi, Vector3.zero, Quaternion.identity) as GameObject;
		if(groupEmpties != null) {
			go.transform.SetParent(groupEmpties.transform);
		}

		Chukapi chukapi = go.GetComponent<Chukapi>();
		if(chukapi != null) {
			chukapi.setID(type);
			chukapi.row = row;
			chukapi.col = col;
		}

		return go;
	}

	// Update is called once per frame
	void Update () {
		if(!isPause() && !gameEnded) {
			// Time runs only while playing; once past Config.MAX_TIME it is held there and
			// gameOver fires once, guarded by gameEnded.
			GameUtils.totalTime += Time.deltaTime;
		}

		if(GameUtils.totalTime > Config.MAX_TIME) {
			GameUtils.totalTime = Config.MAX_TIME;
			if(!gameEnded) {
				gameOver();
			}
		}

		if(!isPause() && !gameEnded) {
			// 40 secondes timer
			timeExtraAdded += Time.deltaTime;

			bool isChanged = false;
			// Level 11 refills every 8 s and never reaches 40 s, since that reset comes first.
			// Level 10 adds 10, and lower levels add 1 to 4, because the integer Random.Range
			// excludes its upper bound.
			if(GameUtils.currentLevel == 11 && timeExtraAdded >= timelimitForLevel11) { // only for level 11
				addExtra(Random.Range(1, 5));
				isChanged = true;
			} else {
				// (40/40 = 1) (45/40 = 1) || (80/40 = 2) (81/40 = 2)
				if(((int)timeExtraAdded / 40) == 1) {
					if(GameUtils.currentLevel < 10) {
						addExtra(Random.Range(1, 5));
					} else if(GameUtils.currentLevel == 10) {
						addExtra(10);
					}
					isChanged = true;
				}
			}

			// After a refill the counter restarts, and changeState runs with all coordinates -1 to
			// apply the level's shift and reshuffle if no move is left.
			if(isChanged) {
				timeExtraAdded = 0;
				changeState(-1, -1, -1, -1);
			}
		}

		// right click deselect
		if(Input.GetMouseButtonDown(1) && !isPause() && !gameEnded) {
			deselect();
		}
	}

	public void endgame() {
		Board board = Board.getBoard();
		ScoreBoard scoreboard = ScoreBoard.getScoreBoard();
		// Submits the score through validSequence; gameOver and gameCompleted both reach this once
		// per finished game.
		if(scoreboard != null && board != null) {
			scoreboard.validSequence(board.getScore());
		}
	}

	public void deselect() {
		// Only g1 carries a highlight, so only it is unhighlighted, and the undo sound plays only
		// when something was selected.
		if(g1 != null) {
			g1.GetComponent<Chukapi>().setSelected(false);
			g1 = null;

			if(Config.SOUND_ON && audio_UndoSelectionChukapi != null) {
				AudioSource.PlayClipAtPoint(audio_UndoSelectionChukapi, Camera.main.transform.position, SoundController.GetVolume());
			}
		}
		if(g2 != null) {
			g2 = null;
		}
	}

	// col  = current column + column shifted
	// row = current row + row shifted
	public void changeState(int col1, int row1, int col2, int row2) {
		// Levels 2, 3 and 7 get the two freed columns, levels 4 to 6 the two rows, and levels 8 to
		// 11 only the grid; level 1 leaves the grid unchanged.
		if(GameUtils.currentLevel == 2) {
			GameUtils.mapChange02(maps, col1, col2);
		} else if(GameUtils.currentLevel == 3) {
			GameUtils.mapChange03(maps, col1, col2);
		} else if(GameUtils.currentLevel == 4) {
			GameUtils.mapChange04(maps, row1, row2);
		} else if(GameUtils.currentLevel == 5) {
			GameUtils.mapChange05(maps, row1, row2);
		} else if(GameUtils.currentLevel == 6) {
			GameUtils.mapChange06(maps, row1, row2);
		} else if(GameUtils.currentLevel == 7) {
			GameUtils.mapChange07(maps, col1, col2);
		} else if(GameUtils.currentLevel == 8) {
			GameUtils.mapChange08(maps);
		} else if(GameUtils.currentLevel == 9) {
			GameUtils.mapChange09(maps);
		} else if(GameUtils.currentLevel == 10) {
			GameUtils.mapChange10(maps);
		} else if(GameUtils.currentLevel == 11) {
			GameUtils.mapChange11(maps);
		}

		bool isChanged = false;
		// Each pass reshuffles at the cost of a life; the loop stops when a move exists or
		// makeMapChanges returns false after the game has ended.
		while(GameUtils.isNoWay(maps)) {
			isChanged = true;

			if(!makeMapChanges()) {
				break;
			}
		}

		// A relayout follows only reshuffles, which makeMapChanges already laid out after each
		// pass.
		if(isChanged) {
			SetupUI setup = SetupUI.getSetupUI();
			if(setup != null) {
				setup.doLayout(maps);
			}
		}
	}
	
	public bool makeMapChanges() {
		// Drops any pending first selection before the grid is reshuffled.
		if(g1 != null) {
			g1 = null;
		}

		Board board = Board.getBoard();
		// With 1 life, one more reshuffle is allowed and leaves 0; the next stuck grid ends the
		// game instead.
		if(board.getLives() <= 0) {
			gameOver();
			return false;
		}

		board.addLives(-1);

		if(Config.SOUND_ON && audio_RandomMap != null) {
			AudioSource.PlayClipAtPoint(audio_RandomMap, Camera.main.transform.position, SoundController.GetVolume());
		}

		GameUtils.randomMap(maps);

		SetupUI setup = SetupUI.getSetupUI();
		if(setup != null) {
			setup.doLayout(maps);
		}
		return true;
	}

	public void selectChukapi(GameObject go) {
		Chukapi chukapi = go.GetComponent<Chukapi>();
		if(chukapi != null) {
			// On the first click only a tile with an id becomes g1; a click on an empty cell is
			// ignored while nothing is selected.
			if(g1 == null && chukapi.getID() >= 0) {
				chukapi.setSelected(!chukapi.isSelected());
				g1 = go;
			} else if(g1 != null) {
				Chukapi chukapi1 = g1.GetComponent<Chukapi>();
				// Clicking the same cell again cancels the selection.
				if(chukapi1.row == chukapi.row && chukapi1.col == chukapi.col) { // selected same chukapi?
					deselect();
				} else if(g2 == null) {
					// A second click on an empty cell also cancels.
					if(chukapi.getID() < 0) { // invalid selection
						deselect();
						return;
					}

					g2 = go;
					// checkPair returns the cells of a connecting path, which is empty when the
					// two tiles cannot be joined.
					listOfValidPath = GameUtils.checkPair(maps, g1, g2);
					if(listOfValidPath.Count > 0) {
						drawValidPath(listOfValidPath);

						Chukapi _chukapi = g1.GetComponent<Chukapi>();
						int x1 = _chukapi.col;
						int y1 = _chukapi.row;
						// destroy empties the cell in place while the GameObject stays in maps;
						// the coordinates are read first so changeState knows which rows and
						// columns were freed.
						_chukapi.destroy();

						_chukapi = g2.GetComponent<Chukapi>();
						int x2 = _chukapi.col;
						int y2 = _chukapi.row;
						_chukapi.destroy();

						g1 = null;
						g2 = null;


						if(Config.SOUND_ON && audio_Matched != null) {
							AudioSource.PlayClipAtPoint(audio_Matched, Camera.main.transform.position, SoundController.GetVolume());
						}

						// One point per matched pair.
						Board.getBoard().addScore(1);

						// reset extra time
						if(timeExtraAdded < timelimitForLevel11) {
							timeExtraAdded = 0;
						}

						// A cleared grid advances the level; otherwise the level's shift runs with
						// the freed coordinates.
						if(GameUtils.IsMapCompleted(maps)) {
							next_level();
						} else {
							changeState(x1, y1, x2, y2);
						}

					} else {
						// Only g2 is dropped on a failed pair, so g1 stays selected and the next
						// click is tried against it.
						g2 = null;

						if(Config.SOUND_ON && audio_NotMatched != null) {
							AudioSource.PlayClipAtPoint(audio_NotMatched, Camera.main.transform.position, SoundController.GetVolume());
						}

					}

				}
			}
		}
	}

	public void drawValidPath(ArrayList list) {
		// Lines are created only when none are cached, n − 1 for an n-cell path, so a 4-cell path
		// gets 3; otherwise the existing lines are reused.
		if(listPathRenderer == null || listPathRenderer.Count == 0) {
			listPathRenderer = new ArrayList();
			for(int i=0; i<list.Count-1; i++) {
				GameObject go = Instantiate(prefabLineRenderer, Vector3.zero, Quaternion.identity) as GameObject;
				listPathRenderer.Add(go);
			}
		}


		for(int i=0; i<listPathRenderer.Count; i++) {
			GameObject line = (GameObject)listPathRenderer[i];
			LineRenderer lineRenderer = line.GetComponent<LineRenderer>();
			if(lineRenderer != null) {

				Chukapi chukapi = ((GameObject)list[i]).GetComponent<Chukapi>();

				Vector3 pos = GetChukapiPosition(chukapi.row, chukapi.col);

				chukapi = ((GameObject)list[i+1]).GetComponent<Chukapi>();
				Vector3 pos2 = GetChukapiPosition(chukapi.row, chukapi.col);

				// Cell positions are treated as screen points and converted to world space, with z
				// flattened to 0.
				pos = Camera.main.ScreenToWorldPoint(pos);
				pos.z = 0;
				pos2 = Camera.main.ScreenToWorldPoint(pos2);
				pos2.z = 0;

				lineRenderer.SetPosition(0, pos);
				lineRenderer.SetPosition(1, pos2);
			}
		}
	}

	// chukapi coordinate position
	private Vector3 GetChukapiPosition(int row, int col) {
		if(row > 0 && row < maps.Length - 1 && col > 0 && col < maps[0].Length - 1) {
			// stay inside borders
			return maps[row][col].transform.position;
		}

		// get size of the Chukapi
		float x = Mathf.Abs(maps[1][1].transform.position.x - maps[1][2].transform.position.x);
		// Cell spacing comes from neighbouring interior cells: [1][1] at x 100 and [1][2] at x 140
		// give a step of 40, and y is measured the same way down a column.
		float y = Mathf.Abs(maps[1][1].transform.position.y - maps[2][1].transform.position.y);

		// A border cell is placed one step beyond the nearest interior cell, so a cell in column 0
		// whose [row][1] is at x 100 lands at x 60.
		if(row == 0) { // top
			Vector3 v = maps[1][col].transform.position;
			v.y += y;
			return v;
		}

		if(row == maps.Length-1) {
			Vector3 v = maps[maps.Length - 2][col].transform.position;
			v.y -= y;
			return v;
		}

		if(col == 0) {
			Vector3 v = maps[row][1].transform.position;
			v.x -= x;
			return v;
		}

		if(col == maps[0].Length - 1) {
			Vector3 v = maps[row][maps[0].Length - 2].transform.position;
			v.x += x;
			return v;
		}

		return maps[row][col].transform.position;
	}

	public void clearValidPath() {
		if(listPathRenderer == null || listPathRenderer.Count == 0) {
			return;
		}

		for(int i=0; i<listPathRenderer.Count; i++) {
			GameObject line = (GameObject)listPathRenderer[i];
			Destroy(line);
		}
		// Emptying the list makes the next drawValidPath create fresh lines sized to its path.
		listPathRenderer.Clear();
	}

	public void next_level() {
		// Ignores a match arriving after the game has ended.
		if(gameEnded) {
			return; // game has been finished...
		}

		timeExtraAdded = 0;
		++GameUtils.currentLevel;

		BgChanger bgChanger = BgChanger.GetBgChanger();
		if(bgChanger != null) {
			// The background changes before the completion check; past the last level changeBg
			// clamps to the last material.
			bgChanger.changeBg(GameUtils.currentLevel);
		}

		if(GameUtils.currentLevel > Config.MAX_LEVEL) {
			// game completed
			gameCompleted();
		} else {
			// bonus on board
			Board board = Board.getBoard();
			// The bonus is the remaining seconds divided by 8: with 420 s allowed and 180 s used,
			// 240 remain, giving 30 points, plus one life.
			int lastTime = (int)(Config.MAX_TIME - GameUtils.totalTime);
			board.addScore(lastTime / 8);
			board.addLives(1);
			board.updateLevel(GameUtils.currentLevel);

			// reset counter
			GameUtils.totalTime = 0;

			// randomize
			initRandomPkc();

			// reset drawn line
			clearValidPath();

			// level completed sound
			if(Config.SOUND_ON && audio_LevelCompleted != null) {
				AudioSource.PlayClipAtPoint(audio_LevelCompleted, Camera.main.transform.position, SoundController.GetVolume());
			}

			bool isChanged = false;
			// This loop costs no lives, and the layout is redone only if it ran, since
			// initRandomPkc has already laid out the grid.
			while(GameUtils.isNoWay(maps)) {
				if(!isChanged) {
					isChanged =true;
				}

				GameUtils.randomMap(maps);
			}

			if(isChanged) {
				SetupUI setup = SetupUI.getSetupUI();
				if(setup != null) {
					setup.doLayout(maps);
				}
			}
		}
	}

	public void gameOver() {
		// gameEnded is set first so the timer stops and newGame skips a second score submission.
		gameEnded = true;
		if(Config.SOUND_ON && audio_GameOver != null) {
			AudioSource.PlayClipAtPoint(audio_GameOver, Camera.main.transform.position, SoundController.GetVolume());
		}

		GameManager gameManager = GameManager.getGameManager();
		if(gameManager != null) {
			gameManager.onGameOver();
		}

		endgame();
	}

	public void gameCompleted() {
		// Same end sequence as gameOver, with the completion sound and menu.
		gameEnded = true;
		if(Config.SOUND_ON && audio_GameCompleted != null) {
			AudioSource.PlayClipAtPoint(audio_GameCompleted, Camera.main.transform.position, SoundController.GetVolume());
		}

		GameManager gameManager = GameManager.getGameManager();
		if(gameManager != null) {
			gameManager.onGameComplete();
		}

		endgame();
	}

	private bool pauseOn;

	public void onPause(bool pause) {
		GameManager gameManager = GameManager.getGameManager();
		if(gameManager != null) {
			gameManager.onGamePause(pause);
		}

		// if paused; hide UIs
		SetupUI setup = SetupUI.getSetupUI();
		if(setup != null) {
			// Hides the grid UI while paused; Update stops the timer and ignores right clicks
			// while pauseOn is set.
			setup.gameObject.SetActive(!pause);
		}

		pauseOn = pause;
	}

	public bool isPause() {
		return pauseOn;
	}

	public void updateSelection() {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		// Only colliders on the Chukapi layer are hit; clicking anywhere else clears the
		// selection.
		LayerMask chukapiMask = 1 << LayerMask.NameToLayer("Chukapi");
		if(Physics.Raycast(ray, out hit, Mathf.Infinity, chukapiMask)) {
			GameObject go = hit.collider.gameObject;
			if(go != null) {
				selectChukapi(go);
			}
		} else {
			deselect();
		}
	}

	public void addExtra(int NumberOfExtra) {
		ArrayList list = new ArrayList();

		// Collects empty interior cells only, so border cells are never filled.
		for(int i = 1; i < maps.Length - 1; i++)
		{
			for(int j = 1; j < maps[i].Length - 1; j++)
			{
				GameObject go = maps[i][j];
				Chukapi chukapi = go.GetComponent<Chukapi>();
				if(chukapi.getID() < 0) {
					list.Add(go);
				}
			}
		}

		if(list.Count <= 0) {
			return;
		}

		// 2 by 2 pair
		for(int i=0; list.Count > 1 && i<=NumberOfExtra; i++) {
			// The type is drawn from 0 to 35, since the integer upper bound is exclusive.
			int n = Random.Range(0, 36); // type
			int index = Random.Range(0, list.Count - 1);
			GameObject go = (GameObject)list[index];

			list.RemoveAt(index); // turn on first chukapi

			// set first chukapi
			Chukapi chukapi = go.GetComponent<Chukapi>();
			chukapi.setID(n);
			chukapi.makeAnimation();

			// turn on another similar chukapi type
			index = Random.Range(0, list.Count - 1);
			go = (GameObject)list[index];

			list.RemoveAt(index);

			chukapi = go.GetComponent<Chukapi>();
			chukapi.setID(n);
			chukapi.makeAnimation();
		}
	}

	public static GameController GetGameController() {
		// Lazy lookup by tag; a miss is not cached, so later calls search again.
		if(s_cache != null) {
			return s_cache;
		}

		GameObject go = GameObject.FindGameObjectWithTag(Tags.ENV);
		if(go != null) {
			s_cache = go.GetComponent<GameController>();
		}

		return s_cache;
	}
}
