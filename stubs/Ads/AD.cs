// Stand-in for the ad service, not its code: it shows no ad and only logs that it was asked.
using UnityEngine;

public class AD : MonoBehaviour
{
    public void RequestInterstitial() => Debug.Log("AD: interstitial requested (stand-in, no ad)");
    public void ShowInterstitial() => Debug.Log("AD: interstitial asked to show (stand-in, no ad)");
}
