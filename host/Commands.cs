// The host's typed commands: what a player does on the screen, each followed by one frame.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the game as a player would: each accepted command acts through the same buttons, sliders
/// and Input values the scripts use, then runs one frame so its effects show in the next output.
/// </summary>
public static class Commands
{
    /// <summary>
    /// The fixed length of a frame, in seconds.
    /// </summary>
    public const float frameTime = 0.25f;

    /// <summary>
    /// Advances the engine by one fixed quarter-second frame; run calls it once after every
    /// accepted command, and wait calls it repeatedly.
    /// </summary>
    public static void frame()
    {
        Engine.runFrame(frameTime);
    }

    /// <summary>
    /// Runs one command line; returns what it prints (show, or the answer to a bad command), or
    /// null.
    /// </summary>
    public static string run(string line)
    {
        // Splitting on spaces and tabs with empty entries dropped tolerates extra whitespace; a
        // blank line yields no words and returns null without running a frame.
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return null;
        }
        float x = 0, y = 0;
        int row = 0, col = 0;
        string answer = null;
        switch (words[0])
        {
            case "show":
                answer = show();
                break;
            case "tile":
                if (words.Length != 3 || !int.TryParse(words[1], out row) || !int.TryParse(words[2], out col))
                {
                    return "usage: tile ROW COLUMN";
                }
                // Only tiles on active objects are searched, and the first one with the given row
                // and column is clicked.
                Chukapi tile = Array.Find(UnityEngine.Object.FindObjectsOfType<Chukapi>(), c => c.row == row && c.col == col);
                if (tile == null)
                {
                    return "no tile on the screen at " + row + " " + col;
                }
                // Invoking onClick runs the tile's listeners in order, the click sound and then
                // select, as SceneBuilder wires them.
                tile.GetComponent<Button>().onClick.Invoke();
                break;
            case "area":
                if (words.Length != 3 || !number(words[1], out x) || !number(words[2], out y))
                {
                    return "usage: area X Y";
                }
                PlayArea[] playAreas = UnityEngine.Object.FindObjectsOfType<PlayArea>();
                if (playAreas.Length == 0)
                {
                    return "no play area on the screen";
                }
                // The position is set before the click so that anything the click reads from
                // Input.mousePosition sees X Y; only the first play area found is clicked.
                Input.mousePosition = new Vector3(x, y, 0);
                playAreas[0].GetComponent<Button>().onClick.Invoke();
                break;
            case "rclick":
                // Nothing is called here; the flag is left for the scripts during the frame run
                // below and cleared by that frame's closing Input.reset, so it lasts exactly one
                // frame.
                Input.mouseButtonDown = 1;
                break;
            case "press":
                Button button = words.Length == 2 ? Array.Find(UnityEngine.Object.FindObjectsOfType<Button>(), b => b.name == words[1]) : null;
                if (button == null)
                {
                    return "no button named " + (words.Length == 2 ? words[1] : "") + " on the screen";
                }
                button.onClick.Invoke();
                break;
            case "slide":
                // VALUE is parsed into y before the lookup; a wrong word count, a bad number or no
                // slider of that exact name all give the same usage text.
                Slider slider = words.Length == 3 && number(words[2], out y)
                    ? Array.Find(UnityEngine.Object.FindObjectsOfType<Slider>(), s => s.name == words[1]) : null;
                if (slider == null)
                {
                    return "usage: slide NAME VALUE, with a slider of that name on the screen";
                }
                slider.value = y;
                break;
            case "key":
                if (words.Length != 2 || words[1] != "Escape")
                {
                    return "usage: key Escape";
                }
                Input.keyUp = KeyCode.Escape;
                break;
            case "wait":
                if (words.Length != 2 || !number(words[1], out x) || x < 0)
                {
                    return "usage: wait SECONDS";
                }
                // With q = SECONDS / 0.25, this loop runs one frame for each i from 1 while i < q,
                // and the closing frame adds one, so the total is q rounded up, at least one: wait
                // 1 gives 3 + 1 = 4 frames, wait 0.3 gives 1 + 1 = 2, wait 0 gives 0 + 1. Quitting
                // stops the loop early, but the closing frame still runs.
                for (int i = 1; i < x / frameTime && !Application.quitting; i++)
                {
                    frame();
                }
                break;
            default:
                return "unknown command: " + words[0];
        }
        // Show's answer is built before this frame, so it reports the state left by the previous
        // command.
        frame();
        return answer;
    }

    static bool number(string word, out float value)
    {
        // The invariant culture makes 0.5 parse the same whatever the machine's locale.
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    /// <summary>
    /// What the screen holds.
    /// </summary>
    public static string show()
    {
        StringBuilder s = new StringBuilder();
        GameObject board = GameObject.FindGameObjectWithTag(Tags.BOARD);
        foreach (string name in new[] { "txtLevel", "txtLives", "txtScore" })
        {
            s.Append(board.transform.FindChild(name).GetComponent<Text>().text + "   ");
        }
        foreach (ProgressBar bar in UnityEngine.Object.FindObjectsOfType<ProgressBar>())
        {
            s.Append("progress: " + bar.GetComponent<Slider>().value.ToString("0.000", CultureInfo.InvariantCulture));
        }
        s.AppendLine();
        GameObject env = GameObject.FindGameObjectWithTag(Tags.ENV);
        // Env counts as hidden when it is inactive or gone, since the tag search finds only active
        // objects.
        if (env == null)
        {
            s.AppendLine("board: hidden");
        }
        else
        {
            // The grid's constraintCount is the row length, so a newline follows each full row;
            // with 16 columns, the child at index 15 closes the first row.
            int columns = env.GetComponent<GridLayoutGroup>().constraintCount;
            for (int i = 0; i < env.transform.childCount; i++)
            {
                Chukapi tile = env.transform.GetChild(i).GetComponent<Chukapi>();
                // Each cell takes four characters: the id right-aligned in three, or two spaces
                // and a dot for a negative id, then a star when selected; id 7 selected prints two
                // spaces, 7 and a star.
                s.Append(tile.getID() < 0 ? "  ." : tile.getID().ToString().PadLeft(3)).Append(tile.isSelected() ? "*" : " ");
                if ((i + 1) % columns == 0)
                {
                    s.AppendLine();
                }
            }
        }
        foreach (LineRenderer line in UnityEngine.Object.FindObjectsOfType<LineRenderer>())
        {
            s.AppendLine("path: " + line.positions[0] + " - " + line.positions[1]);
        }
        s.Append("scoreboard:");
        ScoreBoard scoreBoard = ScoreBoard.getScoreBoard();
        foreach (GameObject slot in scoreBoard.slots)
        {
            ScoreBoardSlot sb = slot.GetComponent<ScoreBoardSlot>();
            // A slot is starred when its image colour equals color_lastSeq, the yellow that
            // SceneBuilder gives every slot.
            s.Append(" [" + sb.txtScore.text + (slot.GetComponent<Image>().color == sb.color_lastSeq ? "*]" : "]"));
        }
        s.AppendLine();
        s.AppendLine("background: " + BgChanger.GetBgChanger().GetComponent<MeshRenderer>().material.name);
        foreach (MenuPanel menu in UnityEngine.Object.FindObjectsOfType<MenuPanel>())
        {
            s.Append("menu \"" + menu.transform.FindChild("Caption").GetComponent<Text>().text + "\":");
            for (int i = 0; i < menu.transform.childCount; i++)
            {
                GameObject go = menu.transform.GetChild(i).gameObject;
                // Only active children are listed; a child with a Button is listed by name even if
                // it also has a Slider, and a slider adds its value.
                if (go.activeSelf && go.GetComponent<Button>() != null)
                {
                    s.Append(" " + go.name);
                }
                else if (go.activeSelf && go.GetComponent<Slider>() != null)
                {
                    s.Append(" " + go.name + "=" + go.GetComponent<Slider>().value);
                }
            }
            s.AppendLine();
        }
        return s.ToString().TrimEnd();
    }
}
