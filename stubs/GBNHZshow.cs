// Stand-in of the ad service's component: Show() shows no ad, it only logs that one was asked for.
using UnityEngine;

public class GBNHZshow : MonoBehaviour {
	public bool asked;

	public void Show () {
		asked = true;
		Debug.Log("Ad asked for (none shown: ad service stand-in)");
	}
}
