// Stand-in for the ad plug-in's AdsSequence, the ad object that lives from the first scene on.
// It plays no video: a rewarded ad reports at once that it was watched to the end.
using System;
using UnityEngine;

public class AdsSequence : MonoBehaviour
{
    public static AdsSequence instance;
    public static event Action onRewardedVideoAdCompletedEvent;
    public AdIds AdIdList = new AdIds();

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowRewardedAds(int placement)
    {
        if (onRewardedVideoAdCompletedEvent != null)
        {
            onRewardedVideoAdCompletedEvent();
        }
    }
}

[Serializable]
public class AdIds
{
    public string AdmobNativeAdUnitID;
}
