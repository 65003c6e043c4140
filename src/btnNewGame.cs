/*
 * Starts a new game if a GameController exists, then calls MenuManager.removeFirst even when none
 * does.
 */
using UnityEngine;

public class btnNewGame : MonoBehaviour {
    public void action()
    {
        GameController gameController = GameController.GetGameController();
        if (gameController != null)
        {
            gameController.newGame();
        }
        MenuManager.removeFirst();
    }
}
