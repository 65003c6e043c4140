using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scene and the engine stand-in are shared state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a fresh scene through the host's scene builder and plays it through the host's commands.
/// A board is written row by row from map row 1, cells split by spaces, rows by '/', '.' empty.
/// </summary>
public static class Play
{
    static Play()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "tile-game-tests-playerprefs.txt");
    }

    public static int rows;

    public static GameController start(int rows = 6, int columns = 6, string board = null, bool clearPrefs = true)
    {
        if (clearPrefs)
        {
            PlayerPrefs.DeleteAll();
        }
        UnityEngine.Random.InitState(7);
        Play.rows = rows;
        SceneBuilder.build(rows, columns);
        Commands.frame();
        if (board != null)
        {
            set(board);
        }
        return GameController.GetGameController();
    }

    public static GameObject[][] maps
    {
        get { return (GameObject[][])typeof(GameController).GetField("maps", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(GameController.GetGameController()); }
    }

    public static Chukapi at(int row, int col)
    {
        return maps[row][col].GetComponent<Chukapi>();
    }

    public static void set(string board)
    {
        string[] lines = board.Split('/');
        for (int r = 0; r < lines.Length; r++)
        {
            string[] cells = lines[r].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            for (int c = 0; c < cells.Length; c++)
            {
                at(r + 1, c + 1).setID(cells[c] == "." ? -1 : int.Parse(cells[c]));
            }
        }
    }

    public static string board()
    {
        return string.Join("/", maps.Skip(1).Take(maps.Length - 2).Select(row =>
            string.Join(" ", row.Skip(1).Take(row.Length - 2).Select(go => go.GetComponent<Chukapi>().getID() < 0 ? "." : "" + go.GetComponent<Chukapi>().getID()))));
    }

    public static int[] tiles()
    {
        return board().Split(' ', '/').Where(s => s != ".").Select(int.Parse).OrderBy(i => i).ToArray();
    }

    /// <summary>
    /// The area command that clicks the play area over map cell (row, col).
    /// </summary>
    public static string area(int row, int col)
    {
        return "area " + (SceneBuilder.cellSize * col - 20) + " " + (SceneBuilder.cellSize * (rows - 1 - row) - 20);
    }

    /// <summary>
    /// Runs the commands as typed; returns what the game printed.
    /// </summary>
    public static string run(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
            {
                Assert.Null(Commands.run(command));
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static string text(string name)
    {
        return Board.getBoard().transform.FindChild(name).GetComponent<Text>().text;
    }

    public static MenuPanel[] menus()
    {
        return UnityEngine.Object.FindObjectsOfType<MenuPanel>();
    }

    public static string[] scoreBoard()
    {
        return ScoreBoard.getScoreBoard().slots.Select(s => s.GetComponent<ScoreBoardSlot>().txtScore.text
            + (s.GetComponent<Image>().color == s.GetComponent<ScoreBoardSlot>().color_lastSeq ? "*" : "")).ToArray();
    }
}
