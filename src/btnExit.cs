/*
 * Makes the attached Button's click call AdController.showInterstitialAndExit.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnExit : MonoBehaviour {
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(() =>
        {
            AdController.showInterstitialAndExit();
        });
    }
}
