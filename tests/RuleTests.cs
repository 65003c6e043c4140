/*
 * Tests the game rules that the jobs depend on, each on a small fixed board. Pair finding and path
 * length come from checkPair, and no-move and completed detection from isNoWay and IsMapCompleted.
 * The tests also cover reshuffling a stuck board, how extra pairs are added, how scores are placed
 * in the score board, and when the high score is saved. Each test starts from Play.start, which
 * clears the saved settings and seeds the random numbers.
 */
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class RuleTests
{
    [Theory]
    [InlineData(3, 4, 4, 4, 1)] // a straight line
    [InlineData(3, 1, 4, 2, 2)] // one turn
    [InlineData(1, 1, 1, 4, 5)] // two turns round the top border
    [InlineData(2, 1, 4, 3, 0)] // equal but blocked
    [InlineData(1, 2, 1, 3, 0)] // unequal
    public void checkPairJoinsEqualTilesByTheShortestPathOfAtMostThreeLines(int row1, int col1, int row2, int col2, int length)
    {
        // Unlike JobTests.board, this board has an 8 at (4,3). That 8 is the other half of the
        // blocked pair of 8s.
        Play.start(board: "1 2 3 1/8 . 4 ./5 6 . 7/. 5 8 7");
        ArrayList path = GameUtils.checkPair(Play.maps, Play.maps[row1][col1], Play.maps[row2][col2]);
        Chukapi[] points = path.Cast<GameObject>().Select(go => go.GetComponent<Chukapi>()).ToArray();
        Assert.Equal(length == 0 ? 0 : 4, points.Length);
        // The path length adds up the row and column steps between consecutive points. Going round
        // the top border from (1,1) to (1,4) takes 1 step up, 3 across and 1 down, which is 5.
        Assert.Equal(length, points.Skip(1).Select((p, i) => System.Math.Abs(p.row - points[i].row) + System.Math.Abs(p.col - points[i].col)).Sum());
        // Each inner corner must be an empty cell or one of the two ends, as on a straight line,
        // where the corners fall on the ends.
        Assert.All(points.Skip(1).Take(2), p => Assert.True(p.getID() < 0 || p == points[0] || p == points[3]));
    }

    [Theory]
    [InlineData("tile 2 3", "NotMatched", true)] // unequal
    [InlineData("tile 4 3", "NotMatched", true)] // equal but blocked
    [InlineData("tile 2 1", "UndoSelection", false)] // the same tile again
    [InlineData("tile 2 2", "UndoSelection", false)] // an empty cell
    [InlineData("area 1000 1000", "UndoSelection", false)] // a miss on the play area
    [InlineData("rclick", "UndoSelection", false)]
    public void aSecondClickThatMatchesNothingKeepsOrCancelsTheSelection(string click, string sound, bool stillSelected)
    {
        Play.start(board: "1 2 3 1/8 . 4 ./5 6 . 7/. 5 8 7");
        // Selects the 8 at (2,1). The next click either fails to match it or clears the selection.
        Play.run("tile 2 1");
        Assert.Contains("sound: " + sound, Play.run(click));
        Assert.Equal(stillSelected, Play.at(2, 1).isSelected());
        // None of these clicks scores a point.
        Assert.Equal("Score: 0", Play.text("txtScore"));
    }

    [Theory]
    [InlineData("1 . . 1/. . . ./. . . ./. . . .", false, false)]
    [InlineData(". . . ./. 2 3 ./. 3 2 ./. . . .", true, false)]
    [InlineData(". . . ./. . . ./. . . ./. . . .", true, true)]
    public void isNoWayAndIsMapCompleted(string board, bool noWay, bool completed)
    {
        Play.start(board: board);
        // In the second board the two 2s and the two 3s lie on diagonals, and each blocks the
        // other's paths. An empty board has no move and also counts as completed.
        Assert.Equal(noWay, GameUtils.isNoWay(Play.maps));
        Assert.Equal(completed, GameUtils.IsMapCompleted(Play.maps));
    }

    [Theory]
    [InlineData(10, false)]
    [InlineData(0, true)]
    public void aBoardLeftWithNoMoveIsReshuffledForALifeOrEndsTheGame(int lives, bool gameOver)
    {
        Play.start(board: "1 1 . ./. 2 3 ./. 3 2 ./. . . .");
        Board.getBoard().addLives(lives - 10);
        // Matching the 1s leaves the blocked 2s and 3s from the test above.
        string output = Play.run("tile 1 1", "tile 1 2");
        Assert.Equal(gameOver, GameController.GetGameController().gameEnded);
        Assert.Equal(gameOver, output.Contains("sound: GameOver"));
        Assert.Equal(!gameOver, output.Contains("sound: RandomMap"));
        if (!gameOver)
        {
            // The reshuffle costs at least one life, and the new board has a move and the same
            // tiles.
            Assert.InRange(Board.getBoard().getLives(), 1, 9);
            Assert.False(GameUtils.isNoWay(Play.maps));
            Assert.Equal(new[] { 2, 2, 3, 3 }, Play.tiles());
        }
    }

    [Fact]
    public void randomMapMovesOnlyTheTilesAndKeepsTheMapInStep()
    {
        Play.start(board: JobTests.board);
        GameUtils.randomMap(Play.maps);
        Assert.Equal(new[] { 1, 1, 2, 3, 4, 5, 5, 6, 7, 7, 8 }, Play.tiles());
        // Turning every ID into "#" compares only which cells are filled: the tiles move only
        // among filled cells.
        Assert.Equal(Regex.Replace(JobTests.board, "[0-9]+", "#"), Regex.Replace(Play.board(), "[0-9]+", "#"));
        for (int r = 0; r < Play.maps.Length; r++)
        {
            for (int c = 0; c < Play.maps[r].Length; c++)
            {
                // Encodes (row, col) as r·10 + c, which is unambiguous on this 6x6 map. Each
                // cell's row and column stay equal to its place in maps.
                Assert.Equal(r * 10 + c, Play.at(r, c).row * 10 + Play.at(r, c).col);
            }
        }
    }

    [Fact]
    public void addExtraFillsOnlyEmptyCellsWithEqualPairs()
    {
        GameController gameController = Play.start(board: JobTests.board);
        gameController.addExtra(1);
        string[] before = JobTests.board.Split(' ', '/');
        string[] after = Play.board().Split(' ', '/');
        // Every tile that was already there keeps its ID.
        Assert.All(Enumerable.Range(0, before.Length).Where(i => before[i] != "."), i => Assert.Equal(before[i], after[i]));
        string[] added = Enumerable.Range(0, before.Length).Where(i => before[i] == "." && after[i] != ".").Select(i => after[i]).ToArray();
        // A call with 1 fills four empty cells with pairs.
        Assert.Equal(4, added.Length);
        Assert.All(added.GroupBy(t => t), g => Assert.Equal(0, g.Count() % 2));
        gameController = Play.start(5, 5, ". . ./. . ./. . .");
        gameController.addExtra(4); // five pairs wanted, four fit
        Assert.Equal(8, Play.tiles().Length);
    }

    [Theory]
    [InlineData(45, 7, "100 90 80 70 60 50 45* 40 30 20")]
    [InlineData(5, 0, "100* 90 80 70 60 50 40 30 20 10")]
    public void validSequenceInsertsAScoreInOrderAndHighlightsIt(int score, int sequence, string slots)
    {
        Play.start();
        ScoreBoard scoreBoard = ScoreBoard.getScoreBoard();
        for (int s = 10; s <= 100; s += 10)
        {
            // Fills the score board with the ten scores 10 to 100.
            scoreBoard.validSequence(s);
        }
        // 45 goes into the seventh of the ten slots and 10 drops off the end. A score of 5 is
        // below all ten and gives 0.
        Assert.Equal(sequence, scoreBoard.validSequence(score));
        scoreBoard.updateScoreBoard();
        Assert.Equal(slots, string.Join(" ", Play.scoreBoard()));
    }

    [Fact]
    public void theHighScoreIsKeptAsSoonAsItIsPassedAndReloaded()
    {
        Play.start();
        Board board = Board.getBoard();
        board.addScore(7);
        Assert.Equal(7, PlayerPrefs.GetInt(Keys.HIGHSCORE));
        board.reset();
        board.addScore(3);
        // The new running score of 3 is below the stored 7, so the stored value does not change.
        Assert.Equal(7, PlayerPrefs.GetInt(Keys.HIGHSCORE));
        board.addScore(5);
        // The running score is now 3 + 5 = 8. That passes 7, so it is saved at once.
        Assert.Equal(8, PlayerPrefs.GetInt(Keys.HIGHSCORE));
    }
}
