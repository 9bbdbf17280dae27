/*
 * Calls the ad system's Initialize once, when this component starts.
 */
using UnityEngine;

public class InitializeGleyAds : MonoBehaviour
{
    private void Start()
    {
        Advertisements.Instance.Initialize();
    }
}
