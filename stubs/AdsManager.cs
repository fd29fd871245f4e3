// Stand-in for the ad service: shows nothing, keeps which banners would be on screen and counts
// the full-screen ads asked for.
using System.Collections.Generic;

public class AdsManager
{
    public static AdsManager Instance = new AdsManager();

    public readonly HashSet<string> banners = new HashSet<string>();
    public int fullScreenAds;

    public void ShowAdmobSmallBannerTopRight() => banners.Add("SmallTopRight");
    public void ShowAdmobSmallBannerTopLeft() => banners.Add("SmallTopLeft");
    public void ShowAdmobLargeBannerAtBottomLeft() => banners.Add("LargeBottomLeft");
    public void HideAdmobSmallBannerAtTopLeft() => banners.Remove("SmallTopLeft");
    public void HideAdmobSmallBannerAtTopRight() => banners.Remove("SmallTopRight");
    public void HideAdmobLargeBannerAtBottomLeft() => banners.Remove("LargeBottomLeft");
    public void HideAdmobLargeBannerAtBottomRight() => banners.Remove("LargeBottomRight");
    public void ShowUnityAdmobVungle_Ads() => fullScreenAds++;
}
