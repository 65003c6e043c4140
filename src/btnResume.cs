/*
 * Unpauses the game if a GameController exists, then calls MenuManager.removeAll either way.
 */
using UnityEngine;

public class btnResume : MonoBehaviour {
    public void action()
    {
        GameController gameController = GameController.GetGameController();
        if (gameController != null)
        {
            gameController.onPause(false);
        }
        MenuManager.removeAll();
    }
}
