// Stand-in for the ad service's AdManager, the scene's ad object. It shows no ad: each request
// for an interstitial writes one line instead.
using System;
using UnityEngine;

public class AdManager : MonoBehaviour {

	/// <summary>The scene's AdManager: the one last added to an object.</summary>
	public static AdManager Instance;

	public AdManager() {
		Instance = this;
	}

	public void ShowInterstitial() {
		Console.WriteLine("AdManager: interstitial asked for (no ad shown)");
	}

	/// <summary>Chantest's fail path sends call_uad to its uad object: the same request.</summary>
	public void call_uad() {
		ShowInterstitial();
	}
}
