/*
 * Fixed tag names for scene objects; as static fields, not const, they can still be reassigned
 * while the game runs.
 */
using UnityEngine;

public class Tags
{
    public static string BOARD = "Board";
    public static string MESSAGE = "Message";
    public static string SCOREBOARD = "ScoreBoard";
    public static string GAMEMANAGER = "GameManager";
    public static string MENUMANAGER = "MenuManager";
    public static string PLAYAREA = "PlayArea";
    public static string BACKGROUND = "Background";
    public static string ENV = "Env";
}
