/*
 * Sets up the ad SDK for interstitials and rewarded videos and registers this object as the
 * rewarded-video listener. When a video finishes, it adds a random coin amount to the player's
 * save, persists it, reports coin achievements and refreshes the UI. All collaborators are taken
 * from FileManager in Start.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine.UI;

public class ADS : MonoBehaviour, IRewardedVideoAdListener
{
    [HideInInspector]
    public FileManager FileManager;

    [HideInInspector]
    public PlayerSave PlayerSave;

    private UIActiv UIActiv;

    private Achievements Achievements;

    private SceneStats SceneStats;

    /// <summary>
    /// When true, a finished video grants nothing.
    /// </summary>
    public bool NoRevard;


    private const string appKey = "YOUR_APPODEAL_APP_KEY";

    private void Start()
    {
        // FileManager is hidden in the Inspector; FileManager.Awake assigns it before Start runs.
        PlayerSave = FileManager.PlayerSave;
        UIActiv = FileManager.UIActiv;
        Achievements = FileManager.Achievements;
        SceneStats = FileManager.SceneStats;

        InitADS();
    }
    private void InitADS()
    {
        Appodeal.disableLocationPermissionCheck();
        Appodeal.initialize(appKey, Appodeal.INTERSTITIAL | Appodeal.REWARDED_VIDEO);
        // Registers this object so the SDK calls the onRewardedVideo methods below.
        Appodeal.setRewardedVideoCallbacks(this);
    }

    public void ShowINTERSTITIAL()
    {
        Appodeal.show(Appodeal.INTERSTITIAL);
    }

    public void ShowREWARDEDVIDEO()
    {
        Appodeal.show(Appodeal.REWARDED_VIDEO);
    }

    // Called when rewarded video is loaded
    public void onRewardedVideoLoaded()
    {
        print("Video loaded");
    }

    // Called when rewarded video failed to load
    public void onRewardedVideoFailedToLoad()
    {
        print("Video failed");
    }

    // Called when rewarded video is shown
    public void onRewardedVideoShown()
    {
        print("Video shown");
    }

    // Called when rewarded video closed by the user
    public void onRewardedVideoClosed(bool finished)
    {
        print("Video closed");
    }

    // Called when rewarded finished
    public void onRewardedVideoFinished()
    {
        if (NoRevard == false)
        {
            // Random.Range with int arguments excludes the upper bound, so the reward is between
            // 100 and 199.
            int Coins = Random.Range(100, 200);
            PlayerSave.Coins += Coins;
            // The lifetime total is raised before GetAchievementCollectedCoins reads it, so the
            // report includes this reward.
            PlayerSave.TotalEarnedCoins += Coins;
            PlayerSave.SaveTotalEarnedCoins();
            Achievements.GetAchievementCollectedCoins();


            PlayerSave.SaveCoins();
            UIActiv.TextCoinsUpdateUI();
            SceneStats.RewardText(Coins);
            UIActiv.EventLogWindowActiv();

            NoRevard = false;
        }
    }
    public void FreeCoins()
    {
        ShowREWARDEDVIDEO();
    }
    public void PlayerDead()
    {
        ShowREWARDEDVIDEO();
    }
    /// <summary>
    /// Ignores the amount and name and grants the same random reward.
    /// </summary>
    public void onRewardedVideoFinished(int amount, string name)
    {
        onRewardedVideoFinished();
    }

}
