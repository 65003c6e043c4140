/*
 * Outside the editor, starts StartApp and preloads an ad; hideBanner hides the AdController
 * banner, then shows the loaded ad and loads the next one.
 */
using UnityEngine;

public class btnHideBanner : MonoBehaviour {
    void Start ()
    {
        if (!Application.isEditor)
        {
            StartApp.StartAppWrapper.init();
            StartApp.StartAppWrapper.loadAd();
        }
    }

	public void hideBanner ()
    {
        AdController.hideBanner();
        if (!Application.isEditor)
        {
            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
        }
    }
}
