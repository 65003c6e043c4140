/*
 * Activates Play Games on start; action signs the user in if needed, then reports the locally
 * stored highscore to the highscore leaderboard and opens that leaderboard's UI.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

public class btnShowLeaderboard : MonoBehaviour {

    /// <summary>
    /// Stops repeat taps while sign-in is pending; cleared when sign-in fails or when
    /// showLeaderboard finishes.
    /// </summary>
    bool processing = false;

    // Use this for initialization
    void Start () {
        PlayGamesPlatform.Activate();
    }

    public void action()
    {
        if (processing)
        {
            return;
        }
        processing = true;
        // Sign-in is asynchronous, so the leaderboard is shown from AuthCallback rather than here.
        if (!UnityEngine.Social.localUser.authenticated)
        {
            UnityEngine.Social.localUser.Authenticate(AuthCallback);
        }
        else {
            showLeaderboard();
        }
    }
    void AuthCallback(bool success)
    {
        if (success)
        {
            showLeaderboard();
        }
        else {
            processing = false;
        }
    }
    public void showLeaderboard()
    {
        if (UnityEngine.Social.localUser.authenticated)
        {
            // With no saved highscore, GetInt returns 0, so a score of 0 is reported.
            int highscore = PlayerPrefs.GetInt(Keys.HIGHSCORE);
            UnityEngine.Social.ReportScore(highscore, GPGSIds.leaderboard_highscore, ReportScoreCallback);
            PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_highscore);
        }
        // Cleared even when not signed in, so a later tap can try again.
        processing = false;
    }

    void ReportScoreCallback(bool success)
    {
    }
}
