// Stand-ins for the ad services: the mobile ads plug-in (Advertisements and GleyMobileAds), the banner
// of UnityEngine.Advertisements and the video placements of UnityEngine.Monetization. No ad is ever
// shown: they keep what was asked of them so it can be seen.
using System.Collections.Generic;
using GleyMobileAds;

public enum BannerPosition { BOTTOM }

public enum BannerType { SmartBanner }

public class Advertisements
{
    public static Advertisements Instance { get; } = new Advertisements();

    public Advertiser advertiser;

    // Holds the one stand-in network as an Advertiser.
    public void Initialize() =>
        advertiser = new Advertiser(new StandInAds(), new MediationSettings(), new List<PlatformSettings> { new PlatformSettings() });

    public void ShowBanner(BannerPosition position, BannerType bannerType) => advertiser.advertiserScript.ShowBanner(position, bannerType);

    public void HideBanner() => advertiser.advertiserScript.HideBanner();
}

namespace GleyMobileAds
{
    public interface ICustomAds
    {
        void ShowBanner(BannerPosition position, BannerType bannerType);
        void HideBanner();
    }

    public enum SupportedAdvertisers { StandIn }

    public class MediationSettings
    {
        public SupportedAdvertisers advertiser;
    }

    public class PlatformSettings { }

    /// <summary>The stand-in ad network: keeps whether a banner is up.</summary>
    public class StandInAds : ICustomAds
    {
        public bool bannerShown;

        public void ShowBanner(BannerPosition position, BannerType bannerType) => bannerShown = true;

        public void HideBanner() => bannerShown = false;
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady(string placementId) => true;

        public static class Banner
        {
            public static void Show(string placementId) { }
        }
    }
}

namespace UnityEngine.Monetization
{
    public static class Monetization
    {
        public static bool IsReady(string placementId) => true;

        public static ShowAdPlacementContent GetPlacementContent(string placementId) => new ShowAdPlacementContent();
    }

    public class ShowAdPlacementContent
    {
        public static int shown;

        public void Show() => shown++;
    }
}
