/*
 * Bundles one ad network's script with its mediation settings and its per-platform settings, so
 * the three are kept together as one record.
 */
using GleyMobileAds;
using System.Collections.Generic;
using UnityEngine;

public class Advertiser
{
    public ICustomAds advertiserScript;
    public SupportedAdvertisers advertiser;
    public MediationSettings mediationSettings;
    public List<PlatformSettings> platformSettings;

    public Advertiser(ICustomAds advertiserScript, MediationSettings mediationSettings, List<PlatformSettings> platformSettings)
    {
        this.advertiserScript = advertiserScript;
        this.mediationSettings = mediationSettings;
        this.platformSettings = platformSettings;
        // Copied from mediationSettings, so passing a null mediationSettings throws here.
        advertiser = mediationSettings.advertiser;
    }
}
