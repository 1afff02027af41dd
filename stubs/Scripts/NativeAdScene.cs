// Stand-in for the ad plug-in's NativeAdScene, the native-ad object of the hunting scenes. It holds
// no native ad of its own, so OnDestroy has nothing to dispose.
using UnityEngine;

public class NativeAdScene : MonoBehaviour
{
    public static NativeAdScene ins;

    void Awake()
    {
        ins = this;
    }

    public void OnDestroy()
    {
    }
}
