/*
 * Loads a StartApp ad on start; when Escape is released, quits only if the wrapper's onBackPressed
 * returns false.
 */
using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour
{
    void Start()
    {
        StartApp.StartAppWrapper.loadAd();
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!StartApp.StartAppWrapper.onBackPressed(this.gameObject.name))
            {
                exit();
            }
        }
    }

    void exit()
    {
        Application.Quit();
    }
}
