using UnityEngine;

/// <summary>
/// Menu button that pauses the game; does nothing if no GameController is found.
/// </summary>
public class btnMenu : MonoBehaviour {
    public void action()
    {
        GameController gameController = GameController.GetGameController();
        if (gameController != null)
        {
            gameController.onPause(true);
        }
    }
}
