/*
 * Ties three AdMob banners (two small top ones and a large bottom-left one) to this object's
 * active state, showing them on enable and hiding them on disable through AdsManager.
 */
using UnityEngine;

public class BannerAds : MonoBehaviour {

	void OnEnable ()
    {
        AdsManager.Instance.ShowAdmobSmallBannerTopRight();
        AdsManager.Instance.ShowAdmobSmallBannerTopLeft();
        AdsManager.Instance.ShowAdmobLargeBannerAtBottomLeft();
    }
	
    void OnDisable()
    {
        AdsManager.Instance.HideAdmobSmallBannerAtTopLeft();
        AdsManager.Instance.HideAdmobSmallBannerAtTopRight();
        AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft();
    }
}
