/*
 * Plays whole jobs of the game end to end: each test rebuilds the scene with Play.start, sometimes
 * writes a fixed board or level, drives clicks, key presses and waits through Play.run, and then
 * checks the board, labels, saved settings and printed output. Play.start clears the settings file
 * unless told not to, and it reseeds the random numbers, so each test begins from the same state.
 * The fixed board is shared with RuleTests. assertEndMenu checks what every finished game must
 * leave behind.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of the game, played through the host's scene and commands.
/// </summary>
public class JobTests
{
    // A 4x4 board inside a 6x6 map; the two 1s are joined round the top border.
    public const string board = "1 2 3 1/8 . 4 ./5 6 . 7/. 5 . 7";
    /// <summary>
    /// Lets a test check that printed lines follow one another in a given order, as in
    /// adsShowAndTheGameQuits.
    /// </summary>
    static readonly string nl = Environment.NewLine;

    static float progress()
    {
        // Takes the first ProgressBar found, so it relies on the scene holding exactly one.
        return UnityEngine.Object.FindObjectsOfType<ProgressBar>()[0].GetComponent<Slider>().value;
    }

    static void assertEndMenu(string caption)
    {
        // A finished game shows a single menu. Its Resume button is hidden, and the score of 1 is
        // already stored in the first score-board slot.
        MenuPanel menu = Assert.Single(Play.menus());
        Assert.Equal(caption, menu.transform.FindChild("Caption").GetComponent<Text>().text);
        Assert.False(menu.transform.FindChild("btnResume").gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt(ScoreBoard.PREFIX_SCB + "01"));
        // New Game must not store the finished score a second time: the slot list shows it once,
        // marked as the last score, and the second slot stays empty.
        Play.run("press btnNewGame");
        Assert.Equal(new[] { "1*", "" }, Play.scoreBoard().Take(2));
    }

    [Fact]
    public void newGameStartsLevelOneWithALaidOutBoardOfJoinablePairs()
    {
        // Sets up a game in progress (score 12, lives 7, background 5) so that New Game is seen to
        // reset each of them.
        Play.start();
        Board.getBoard().addScore(12);
        Board.getBoard().addLives(-3);
        BgChanger.GetBgChanger().changeBg(5);
        UnityEngine.Random.InitState(12); // the first layout of this new game has no move
        string output = Play.run("press btnMenu", "press btnNewGame");
        Assert.Contains("startapp: banner shown", output);
        Assert.Equal(new[] { "Lv: 1", "Lives: 10", "Score: 0" }, new[] { Play.text("txtLevel"), Play.text("txtLives"), Play.text("txtScore") });
        Assert.Equal("background1", BgChanger.GetBgChanger().GetComponent<MeshRenderer>().material.name);
        // The score of 12 from the game that was ended is stored and marked as the latest.
        Assert.Equal("12*", Play.scoreBoard()[0]);
        Assert.Empty(Play.menus());
        int[] tiles = Play.tiles();
        Assert.Equal(16, tiles.Length);
        // Every tile ID appears an even number of times, so the new board is made only of pairs.
        Assert.All(tiles.GroupBy(t => t), g => Assert.Equal(0, g.Count() % 2));
        Assert.False(GameUtils.isNoWay(Play.maps));
        Transform grid = GameObject.FindGameObjectWithTag(Tags.ENV).transform;
        // The grid's children, in child order, carry the same IDs as the board read row by row.
        Assert.Equal(Play.board().Split(' ', '/'), Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).GetComponent<Chukapi>().getID().ToString()));
        // With a cell size of 40, cell (1,1) on the six-row map lies at x = 40·1 − 20 = 20 and y =
        // 40·(6 − 1 − 1) − 20 = 140. Cell (4,4) gives 140 and 20, the same figures that Play.area
        // uses to click these cells.
        Assert.Equal(new Vector3(20, 140, 0).ToString(), Play.at(1, 1).transform.position.ToString());
        Assert.Equal(new Vector3(140, 20, 0).ToString(), Play.at(4, 4).transform.position.ToString());
        Play.start(5, 5); // nine cells: one stays empty
        Assert.Equal(8, Play.tiles().Length);
    }

    [Fact]
    public void twoEqualJoinableTilesAreMatched()
    {
        Play.start(board: board);
        // The first click selects the 7 at (3,4) and turns on its hint. The 7 at (4,4) directly
        // below it is then reached with one straight line.
        Play.run("tile 3 4");
        Assert.True(Play.at(3, 4).hint.gameObject.activeSelf);
        string output = Play.run(Play.area(4, 4));
        Assert.Contains("sound: Matched", output);
        // Only the two 7s are removed, and on level 1 no tile moves.
        Assert.Equal("1 2 3 1/8 . 4 ./5 6 . ./. 5 . .", Play.board());
        Assert.Equal("Score: 1", Play.text("txtScore"));
        LineRenderer[] lines = UnityEngine.Object.FindObjectsOfType<LineRenderer>();
        // A path is drawn from four points, so it has three segments. The middle segment runs from
        // cell (3,4) at (140, 60) down to cell (4,4) at (140, 20).
        Assert.Equal(3, lines.Length);
        Assert.Equal("(140, 60) - (140, 20)", lines[1].positions[0] + " - " + lines[1].positions[1]);
    }

    [Theory]
    [InlineData(2, "8 2 3 7/5 . 4 7/. 6 . ./. 5 . .")]
    [InlineData(3, ". 2 3 ./. . 4 ./8 6 . 7/5 5 . 7")]
    [InlineData(4, "2 3 . ./8 . 4 ./5 6 . 7/. 5 . 7")]
    [InlineData(5, ". . 2 3/8 . 4 ./5 6 . 7/. 5 . 7")]
    [InlineData(6, "2 . . 3/8 . 4 ./5 6 . 7/. 5 . 7")]
    [InlineData(7, "8 2 3 ./. . 4 ./. 6 . 7/5 5 . 7")]
    [InlineData(8, "2 3 . ./. 4 . 8/6 . 7 5/5 . 7 .")]
    [InlineData(9, "8 . 4 ./5 6 . 7/. 5 . 7/. 2 3 .")]
    [InlineData(10, null)]
    [InlineData(11, ". 2 3 ./8 . 4 ./5 6 . 7/. 5 . 7")]
    public void eachLevelShiftsTheTilesItsOwnWayAfterAMatch(int level, string expected)
    {
        Play.start(board: board);
        GameUtils.currentLevel = level;
        // Matches the two 1s joined round the top border, leaving the board ". 2 3 ./8 . 4 ./5 6 .
        // 7/. 5 . 7". The level-11 row matches this board, so on level 11 nothing shifts. Levels 2
        // to 5 slide the tiles up, down, left and right, and levels 6 and 7 push them out toward
        // the edges.
        Play.run("tile 1 1", "tile 1 4");
        // A match costs no life on any level.
        Assert.Equal("Lives: 10", Play.text("txtLives"));
        if (expected != null)
        {
            Assert.Equal(expected, Play.board());
        }
        else
        {
            // On level 10 the positions are not fixed, so the test checks only that the remaining
            // tiles are kept and that each of them is animating.
            Assert.Equal(new[] { 2, 3, 4, 5, 5, 6, 7, 7, 8 }, Play.tiles());
            Assert.All(Play.maps.SelectMany(row => row).Select(go => go.GetComponent<Chukapi>()).Where(c => c.getID() >= 0), c => Assert.True(c.startAnimation));
        }
    }

    [Fact]
    public void clearingTheBoardGoesToTheNextLevelWithABonus()
    {
        Play.start(4, 4, "1 1/2 2");
        // The first two clicks match the 1s. The third click selects a 2, and the last click
        // completes the pair and clears the board.
        Play.run("tile 1 1", "tile 1 2", "tile 2 1");
        GameUtils.totalTime = 100;
        string output = Play.run("tile 2 2");
        Assert.Contains("sound: LevelCompleted", output);
        // The two matches give 2 points, so clearing the board with totalTime set to 100 adds 40
        // more. Clearing also gives one life and advances to level 2 with a new 2x2 board.
        Assert.Equal(new[] { "Lv: 2", "Lives: 11", "Score: 42" }, new[] { Play.text("txtLevel"), Play.text("txtLives"), Play.text("txtScore") });
        Assert.Equal("background2", BgChanger.GetBgChanger().GetComponent<MeshRenderer>().material.name);
        Assert.Equal(4, Play.tiles().Length);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<LineRenderer>());
        // The timer bar starts again from zero for the new level.
        Assert.True(progress() < 0.01f);
    }

    [Fact]
    public void clearingLevelElevenCompletesTheGame()
    {
        Play.start(4, 4, "1 1/. .");
        GameUtils.currentLevel = 11;
        // Clearing level 11 ends the game instead of moving on to a level 12.
        Assert.Contains("sound: GameCompleted", Play.run("tile 1 1", "tile 1 2"));
        Assert.Equal("background11", BgChanger.GetBgChanger().GetComponent<MeshRenderer>().material.name);
        assertEndMenu("GAME COMPLETED");
    }

    [Fact]
    public void timeUpShowsGameOverAndRecordsTheScore()
    {
        Play.start(board: board);
        // Scores 1 point first, so the end menu has a score to record. After 210 seconds the bar
        // is about half full, so the level-1 time is about 420 seconds.
        Play.run("tile 3 4", "tile 4 4", "wait 210");
        Assert.InRange(progress(), 0.49f, 0.51f);
        // The further 211 seconds take the total to 421, past the end of the time.
        Assert.Contains("sound: GameOver", Play.run("wait 211"));
        assertEndMenu("GAME OVER");
    }

    [Theory]
    [InlineData(1, 41, 4, 10)]
    [InlineData(10, 41, 22, 22)]
    [InlineData(11, 9, 4, 10)]
    public void pairsAreAddedOnTheLevelsTimer(int level, int seconds, int least, int most)
    {
        // A 10x18 map gives a board of 8 rows by 16 columns. Only the pair of 1s in the first row
        // is filled.
        string empty = string.Join(" ", Enumerable.Repeat(".", 14));
        Play.start(10, 18, "1 1 " + empty + string.Concat(Enumerable.Repeat("/. . " + empty, 7)));
        GameUtils.currentLevel = level;
        // Waits to two seconds before the level's interval. The board must still hold only the
        // first pair.
        Play.run("wait " + (seconds - 2));
        Assert.Equal(2, Play.tiles().Length);
        Play.run("wait 2");
        int[] tiles = Play.tiles();
        // Counts only the newly added tiles. On level 1 they come after 41 seconds and number 4 to
        // 10; on level 10 there are exactly 22 after 41 seconds; on level 11 there are 4 to 10
        // after only 9 seconds.
        Assert.InRange(tiles.Length - 2, least, most);
        Assert.All(tiles.GroupBy(t => t), g => Assert.Equal(0, g.Count() % 2));
    }

    [Fact]
    public void pauseMenuHidesTheBoardAndResumesOrStartsANewGame()
    {
        Play.start(board: board);
        Play.run("press btnMenu");
        Assert.Single(Play.menus());
        // While paused the board object is gone, so FindGameObjectWithTag finds nothing.
        Assert.Null(GameObject.FindGameObjectWithTag(Tags.ENV));
        float time = GameUtils.totalTime;
        Play.run(Play.area(3, 4), "wait 5");
        // The game clock stands still during the pause, and a click on the play area selects
        // nothing.
        Assert.Equal(time, GameUtils.totalTime);
        Assert.False(Play.at(3, 4).isSelected());
        Play.run("press btnResume", Play.area(3, 4));
        Assert.Empty(Play.menus());
        // After Resume, the same click does select the tile.
        Assert.True(Play.at(3, 4).isSelected());
        Play.run("press btnMenu", "press btnNewGame");
        Assert.Empty(Play.menus());
        Assert.NotNull(GameObject.FindGameObjectWithTag(Tags.ENV));
        Assert.Equal(16, Play.tiles().Length);
    }

    [Fact]
    public void highScoreAndScoreBoardLastBetweenRuns()
    {
        Play.start(board: board);
        Play.run("tile 3 4", "tile 4 4");
        Assert.Equal(1, PlayerPrefs.GetInt(Keys.HIGHSCORE));
        Play.run("press btnMenu", "press btnNewGame");
        Assert.Equal("1*", Play.scoreBoard()[0]);
        // Rebuilds the scene but keeps the settings file. Both the score board and the high score
        // must be read back from it.
        Play.start(clearPrefs: false);
        Assert.Equal("1*", Play.scoreBoard()[0]);
        Assert.Equal(1, PlayerPrefs.GetInt(Keys.HIGHSCORE));
    }

    [Fact]
    public void theVolumeIsSavedWhenTheMenuClosesAndUsedForEverySound()
    {
        Play.start();
        Play.run("press btnMenu", "slide Volume 40", "press btnResume");
        Assert.Equal(40, PlayerPrefs.GetInt(Keys.SOUNDVALUE));
        // The volume is saved as 40 out of 100 and played back as 0.4.
        Assert.Contains("sound: click at volume 0.4", Play.run("press btnMenu"));
        Assert.Equal(40, Play.menus()[0].transform.FindChild("Volume").GetComponent<Slider>().value);
        Play.run("slide Volume 100", "press btnResume");
    }

    [Fact]
    public void theLeaderboardGetsTheStoredHighScore()
    {
        Play.start(board: board);
        Play.run("tile 3 4", "tile 4 4");
        string output = Play.run("press btnMenu", "press btnShowLeaderboard");
        // The default platform is signed in: it receives the stored high score of 1 and lists the
        // player with that score.
        Assert.Contains("leaderboard " + GPGSIds.leaderboard_highscore + ": reported 1 for LocalPlayer", output);
        Assert.Contains("1. LocalPlayer 1", output);
        Play.run("press btnResume", "press btnMenu");
        CancelledSignIn cancelled = new CancelledSignIn();
        Social.Active = cancelled;
        // Each press of the button tries to sign in again after the previous attempt was
        // cancelled, so two presses make two tries.
        Play.run("press btnShowLeaderboard", "press btnShowLeaderboard");
        Assert.Equal(2, cancelled.tries);
    }

    /// <summary>
    /// A sign-in that the player cancels.
    /// </summary>
    class CancelledSignIn : UnityEngine.SocialPlatforms.ISocialPlatform, UnityEngine.SocialPlatforms.ILocalUser
    {
        /// <summary>
        /// Counts the calls to Authenticate.
        /// </summary>
        public int tries;

        public UnityEngine.SocialPlatforms.ILocalUser localUser
        {
            get { return this; }
        }

        public bool authenticated
        {
            get { return false; }
        }

        public void Authenticate(Action<bool> callback)
        {
            tries++;
            // Reports the failure at once, inside the call itself.
            callback(false);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            callback(false);
        }
    }

    [Fact]
    public void adsShowAndTheGameQuits()
    {
        Play.start();
        Assert.Contains("startapp: banner hidden" + nl + "startapp: interstitial shown" + nl + "startapp: interstitial loaded", Play.run("press btnHideBanner"));
        // Escape goes to the ad plugin's back handling before the application quits.
        Assert.Contains("startapp: back pressed on StartAppBackPlugin" + nl + "quit", Play.run("key Escape"));
        Play.start();
        Assert.Contains("startapp: interstitial shown" + nl + "quit", Play.run("press btnMenu", "press btnExit"));
        Assert.True(Application.quitting);
    }

    [Fact]
    public void linksOpenTheirAddress()
    {
        Play.start();
        string output = Play.run("press btnMenu", "press Facebook", "press Twitter", "press btnMoreGame", "press AdItem");
        Assert.Contains("open: https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.game.chukapi", output);
        Assert.Contains("open: http://twitter.com/home?status=https://play.google.com/store/apps/details?id=com.example.game.chukapi", output);
        Assert.Contains("open: https://play.google.com/store/apps/developer?id=Example+Developer", output);
        Assert.Contains("open: https://example.com/games/another-game", output);
        // With a link of only a space, pressing the ad opens nothing.
        Play.menus()[0].transform.FindChild("AdItem").GetComponent<AdItem>().link = " ";
        Assert.DoesNotContain("open:", Play.run("press AdItem"));
    }
}
