/*
 * Shows a rewarded video ad and, when the ad reports it finished, tells the linked PlayerHealth
 * the video was watched; Start publishes the running handler in the static Instance.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MyAdsHandler : MonoBehaviour
{
    public static MyAdsHandler Instance;
    public PlayerHealth playerHealth;
    public string rewardedVideo = "rewardedVideo";

    void Start()
    {
        Instance = this;
    }

    public void WatchVideo1btn()
    {
        Advertisement.Show(rewardedVideo, new ShowOptions { resultCallback = OnVideoResult });
    }

    // Only a video watched to the end lets the player continue.
    void OnVideoResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
            playerHealth.WathedSuccess();
    }
}
