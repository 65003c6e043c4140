/*
 * Opens the developer's page on the Play Store in the browser.
 */
using UnityEngine;

public class btnMoreGame : MonoBehaviour {
    public void openMarket()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
    }
}
