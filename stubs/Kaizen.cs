// Stand-in for Kaizen, the interstitial ad manager the scenes hold: ShowAds prints that an ad was
// shown.
using System;
using UnityEngine;

public class Kaizen : MonoBehaviour
{
    public void ShowAds() { Console.WriteLine("Kaizen: interstitial ad shown"); }
}
