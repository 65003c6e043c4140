// The host's part of the engine: the scene that the game's scripts expect (objects found by tag
// and by child name, the prefabs they instantiate), built in code.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The GameObject constructor creates each object active and registers it in the scene; prefabs are
/// then pulled out with Engine.makePrefab so that only their instances appear in searches.
/// </summary>
public static class SceneBuilder
{
    /// <summary>
    /// Each cell is this many screen points wide and high.
    /// </summary>
    public const float cellSize = 40;

    public static void build(int rows, int columns)
    {
        // Resetting first makes the objects from an earlier build compare equal to null and drop
        // out of every tag and type search.
        Engine.reset();
        // The layer is added once, before the tile prefab asks for it; without it NameToLayer
        // would give -1.
        if (LayerMask.NameToLayer("Chukapi") < 0)
        {
            LayerMask.names.Add("Chukapi");
        }
        // One click clip is shared by every button this builder wires.
        AudioClip click = new AudioClip("click");

        make("Main Camera", "MainCamera", typeof(Camera));

        GameObject board = make("Board", Tags.BOARD, typeof(Board));
        child(board, "txtLives", typeof(Text));
        child(board, "txtScore", typeof(Text));
        child(board, "txtLevel", typeof(Text));

        GameObject scoreBoard = make("ScoreBoard", Tags.SCOREBOARD, typeof(ScoreBoard));
        // Ten slots, Slot1 to Slot10, each with a Score text; show() stars a slot whose image
        // colour matches color_lastSeq, yellow here, against the default white.
        GameObject[] slots = new GameObject[10];
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i] = child(scoreBoard, "Slot" + (i + 1), typeof(ScoreBoardSlot), typeof(Image));
            child(slots[i], "Score", typeof(Text));
            slots[i].GetComponent<ScoreBoardSlot>().color_default = new Color(1, 1, 1, 1);
            slots[i].GetComponent<ScoreBoardSlot>().color_lastSeq = new Color(1, 1, 0, 1);
        }
        scoreBoard.GetComponent<ScoreBoard>().slots = slots;

        BgChanger bgChanger = make("Background", Tags.BACKGROUND, typeof(BgChanger), typeof(MeshRenderer)).GetComponent<BgChanger>();
        // Eleven materials named background1 to background11; show() prints the current one's
        // name.
        bgChanger.materials = new Material[11];
        for (int i = 0; i < bgChanger.materials.Length; i++)
        {
            bgChanger.materials[i] = new Material("background" + (i + 1));
        }

        // GameManager holds the menu prefab, which menuPrefab has already taken out of the scene.
        make("GameManager", Tags.GAMEMANAGER, typeof(GameManager)).GetComponent<GameManager>().prefabMenus = menuPrefab(click);
        make("MenuManager", Tags.MENUMANAGER, typeof(MenuManager));

        // The border cells' tiles wait here, out of sight.
        GameObject empties = make("Empties", "Untagged");
        // Inactive, so its children are skipped by Start and Update, by tag searches and by
        // FindObjectsOfType.
        empties.SetActive(false);

        // Env's rect covers only the inner cells, two fewer each way: the default 10 rows by 18
        // columns gives 16 × 40 = 640 points wide and 8 × 40 = 320 high.
        GameObject env = make("Env", Tags.ENV, typeof(SetupUI), typeof(GameController), typeof(GridLayoutGroup));
        ((RectTransform)env.transform).rect = new Rect(0, 0, cellSize * (columns - 2), cellSize * (rows - 2));
        SetupUI setup = env.GetComponent<SetupUI>();
        setup.rows = rows;
        setup.columns = columns;
        // 36 icons, icon0 to icon35.
        setup.icons = new Sprite[36];
        for (int i = 0; i < setup.icons.Length; i++)
        {
            setup.icons[i] = new Sprite("icon" + i);
        }
        GameController gameController = env.GetComponent<GameController>();
        gameController.prefabChukapi = tilePrefab(click);
        gameController.prefabLineRenderer = new GameObject("PathLine", typeof(LineRenderer));
        // The line renderer becomes a prefab too, so no path line shows until a copy is
        // instantiated.
        Engine.makePrefab(gameController.prefabLineRenderer);
        gameController.groupEmpties = empties;
        gameController.audio_NotMatched = new AudioClip("NotMatched");
        gameController.audio_Matched = new AudioClip("Matched");
        gameController.audio_RandomMap = new AudioClip("RandomMap");
        gameController.audio_UndoSelectionChukapi = new AudioClip("UndoSelection");
        gameController.audio_LevelCompleted = new AudioClip("LevelCompleted");
        gameController.audio_GameCompleted = new AudioClip("GameCompleted");
        gameController.audio_GameOver = new AudioClip("GameOver");

        // PlayArea's Button is the one the area command clicks.
        make("PlayArea", Tags.PLAYAREA, typeof(Button), typeof(PlayArea));
        make("ProgressBar", "Untagged", typeof(Slider), typeof(ProgressBar));
        GameObject menu = make("btnMenu", "Untagged", typeof(btnMenu));
        button(menu, click, menu.GetComponent<btnMenu>().action);
        GameObject hideBanner = make("btnHideBanner", "Untagged", typeof(btnHideBanner));
        button(hideBanner, click, hideBanner.GetComponent<btnHideBanner>().hideBanner);
        make("StartAppBackPlugin", "Untagged", typeof(StartAppBackPlugin));
    }

    /// <summary>
    /// Tile prefab: a cell-sized collider on the Chukapi layer, Icon and Hint image children held
    /// by the Chukapi script, and a click that plays the sound and then selects.
    /// </summary>
    static GameObject tilePrefab(AudioClip click)
    {
        GameObject tile = new GameObject("Chukapi", typeof(RectTransform), typeof(Chukapi), typeof(BoxCollider));
        tile.layer = LayerMask.NameToLayer("Chukapi");
        tile.GetComponent<BoxCollider>().size = new Vector3(cellSize, cellSize, 1);
        Chukapi chukapi = tile.GetComponent<Chukapi>();
        chukapi.icon = child(tile, "Icon", typeof(Image)).GetComponent<Image>();
        chukapi.hint = child(tile, "Hint", typeof(Image)).GetComponent<Image>();
        button(tile, click, chukapi.select);
        // Taking the hierarchy out of the scene keeps the prefab itself out of FindObjectsOfType,
        // so only instantiated tiles are found.
        Engine.makePrefab(tile);
        return tile;
    }

    /// <summary>
    /// Menu prefab: a caption and one child per entry, wired like the tile; show() lists its active
    /// Button and Slider children by name.
    /// </summary>
    static GameObject menuPrefab(AudioClip click)
    {
        GameObject menu = new GameObject("Menu", typeof(RectTransform), typeof(MenuPanel));
        child(menu, "Caption", typeof(Text)).GetComponent<Text>().text = "MENU";
        GameObject resume = child(menu, "btnResume", typeof(btnResume));
        button(resume, click, resume.GetComponent<btnResume>().action);
        GameObject newGame = child(menu, "btnNewGame", typeof(btnNewGame));
        button(newGame, click, newGame.GetComponent<btnNewGame>().action);
        child(menu, "btnExit", typeof(Button), typeof(btnExit));
        GameObject leaderboard = child(menu, "btnShowLeaderboard", typeof(btnShowLeaderboard));
        button(leaderboard, click, leaderboard.GetComponent<btnShowLeaderboard>().action);
        GameObject moreGame = child(menu, "btnMoreGame", typeof(btnMoreGame));
        button(moreGame, click, moreGame.GetComponent<btnMoreGame>().openMarket);
        GameObject facebook = child(menu, "Facebook", typeof(AdSharing));
        button(facebook, click, facebook.GetComponent<AdSharing>().ShareFacebook);
        GameObject twitter = child(menu, "Twitter", typeof(AdSharing));
        button(twitter, click, twitter.GetComponent<AdSharing>().ShareTwitter);
        GameObject adItem = child(menu, "AdItem", typeof(AdItem));
        adItem.GetComponent<AdItem>().link = "https://example.com/games/another-game";
        button(adItem, click, adItem.GetComponent<AdItem>().openLink);
        // Volume runs up to 100; show() prints its value after the name.
        child(menu, "Volume", typeof(Slider), typeof(SoundController)).GetComponent<Slider>().maxValue = 100;
        Engine.makePrefab(menu);
        return menu;
    }

    // Every object of the scene is a UI object, with a RectTransform.
    static GameObject make(string name, string tag, params Type[] components)
    {
        // RectTransform goes first in the list, and the GameObject constructor takes it as the
        // transform instead of adding it as a component.
        GameObject go = new GameObject(name, components.Prepend(typeof(RectTransform)).ToArray());
        go.tag = tag;
        return go;
    }

    static GameObject child(GameObject parent, string name, params Type[] components)
    {
        GameObject go = make(name, "Untagged", components);
        // False keeps the child's local position, zero, rather than its world position, so the
        // child sits at the parent's origin.
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    // A button whose call is set up in the scene; it also plays a click.
    static void button(GameObject go, AudioClip click, UnityAction call)
    {
        // An existing Button is reused, so a child made with typeof(Button) does not get a second
        // one.
        Button button = go.GetComponent<Button>() ?? go.AddComponent<Button>();
        ButtonSound sound = go.AddComponent<ButtonSound>();
        sound.clip = click;
        // The sound is added before the call, so the click plays ahead of the action.
        button.onClick.AddPersistentListener(sound.playSound);
        button.onClick.AddPersistentListener(call);
    }
}
