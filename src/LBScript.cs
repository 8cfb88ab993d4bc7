/*
 * Connects the game to Google Play Games for a leaderboard. At start it checks whether the Play
 * Games app can be launched on the Android device. Only if it can does it initialize and activate
 * the Play Games platform, sign the player in and submit the stored "cups" count as a score. A
 * later tap opens the leaderboard, or shows a toast when the check failed.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class LBScript : MonoBehaviour
{
    public Toast toast;
    /// <summary>
    /// Set once in Start; OnMouseDown relies on it so the leaderboard UI is only requested after
    /// the platform was activated.
    /// </summary>
    bool servicesInstalled = false;

    void Start()
    {
        this.servicesInstalled = this.IsPlayServicesAvailable();
        
        if (this.servicesInstalled)
        {
            var config = new PlayGamesClientConfiguration.Builder().Build();
            PlayGamesPlatform.InitializeInstance(config);
            // Activate makes Play Games the platform behind Unity's Social API, so it has to come
            // before the Social calls below.
            PlayGamesPlatform.Activate();
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    // The score is resent every time Start runs, and the callback ignores whether
                    // it was accepted.
                    Social.ReportScore(PlayerPrefs.GetInt("cups"), GPGSIds.leaderboard_top_list, (bool reported) => {  });
                }
            });
        } else {
            this.toast.show("Google Play Games is required for the leaderboard & the achievements.");
        }

    }
    void OnMouseDown()
    {
        if (this.servicesInstalled){
            PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_top_list);
        }else{
            this.toast.show("Google Play Games is required for the leaderboard.");
        }

    }

    public bool IsPlayServicesAvailable()
    {
        var up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity");
        var pm = currentActivity.Call<AndroidJavaObject>("getPackageManager");

        AndroidJavaObject appInfo = null;
        try
        {
            // Asks the package manager for a launch intent of the Play Games app; a null result or
            // any exception counts as not installed.
            appInfo = pm.Call<AndroidJavaObject>("getLaunchIntentForPackage", "com.google.android.play.games");

        }
        catch (System.Exception)
        {

        }
        if (appInfo == null)
        {
            return false;
        }
        return true;
    }
}
