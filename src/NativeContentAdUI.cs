/*
 * Shows one Google Mobile Ads unified native ad in a Unity UI panel. Update watches the panel's
 * activeSelf, and when the panel is on and the active flag is set it clears the flag and requests
 * an ad. The load callback only stores the ad and raises contentAdLoaded, and the next Update
 * copies the headline, icon, first image, body and call-to-action text into the serialized UI
 * fields. OnDisable destroys the ad and re-arms the flag so the next showing requests again.
 */
using GoogleMobileAds.Api;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NativeContentAdUI : MonoBehaviour
{
    /// <summary>
    /// Set only by the first instance to run Awake; later copies leave it unchanged.
    /// </summary>
    public static NativeContentAdUI Instance;
    [SerializeField] Text Heading;
    [SerializeField] RawImage image;
    [SerializeField] Text Body;
    [SerializeField] RawImage Logo;
    [SerializeField] Button CallToAction;
    GameObject icon;
   
    private NativeAppInstallAd appInstallAd;
    private UnifiedNativeAd contentAd;
    private bool appInstallAdLoaded;
    private bool contentAdLoaded;
    private string store;
    /// <summary>
    /// True means the next frame with the panel active should send a request; it is cleared as the
    /// request goes out, so each showing asks once.
    /// </summary>
    bool active=true;
    private void Awake()
        {
        if(Instance==null)
        {
            Instance = this;
        }
    }
    void Start()
    {
        
       
    }
    void RequestNativeAd()
    {
        AdLoader adLoader = new AdLoader.Builder(AdsSequence.instance.AdIdList.AdmobNativeAdUnitID)
            .ForUnifiedNativeAd()
            .Build();
        // The handler does no UI work; Update picks up the stored ad on a later frame.
        adLoader.OnUnifiedNativeAdLoaded += this.HandleNativeContentAdLoaded;

        adLoader.OnAdFailedToLoad += this.HandleNativeAdFailedToLoad;
        adLoader.LoadAd(new AdRequest.Builder().Build());
        print("in");
    }
    private void HandleNativeAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("Native ad failed to load: " + args.Message);
       
    }
    
    private void HandleNativeContentAdLoaded(object sender, UnifiedNativeAdEventArgs args)
{
    print("Content ad loaded.");
    this.contentAd = args.nativeAd;
    // Consumed and reset by Update, which then fills the panel.
    this.contentAdLoaded = true;
        
}
    public void destroy()
    {
        contentAd.Destroy();
    }
    void OnDisable()
    {
        // Update doesn't run while the panel is hidden, so the next showing is armed here.
        active = true;
        if (contentAd != null)
        {
            destroy();
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (this.gameObject.activeSelf && active)
        {
            active = false;
            RequestNativeAd();
        }
        if(!this.gameObject.activeSelf && !active)
        {
            active = true;
           
            destroy();
        }
        if (contentAdLoaded)
        {
            // Cleared first so one loaded ad is copied into the UI once.
            contentAdLoaded = false;
            Heading.text = contentAd.GetHeadlineText();
            Logo.texture = contentAd.GetIconTexture();
            List<Texture2D> imageList = contentAd.GetImageTextures();
            // With an empty image list the image keeps whatever texture it already had.
            if (imageList.Count > 0)
            {
                image.texture = imageList[0];
            }
            Body.text = contentAd.GetBodyText();
            Logo.gameObject.SetActive(true);
            image.gameObject.SetActive(true);
            CallToAction.gameObject.SetActive(true);
            contentAd.RegisterCallToActionGameObject(CallToAction.gameObject);
            CallToAction.GetComponentInChildren<Text>().text = contentAd.GetCallToActionText();
            // A false result means the button was not registered as the ad's call to action.
            if (!contentAd.RegisterCallToActionGameObject(CallToAction.gameObject))
            {
                print("Handle failure to register ad asset");
            }
        }
    }
}
