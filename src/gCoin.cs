/*
 * Coin pickup that reacts to a collider tagged Player entering its trigger. It plays the sound on
 * the "SoundCoin" object, optionally spawns coinAdder, adds score through gGame on "Camera", and
 * then removes itself.
 */
using UnityEngine;

public class gCoin : MonoBehaviour {

	public AudioClip signal;
	public int score=100;
	public GameObject coinAdder;
	
	void PlaySound(string s) {
		GameObject.Find(s).GetComponent<AudioSource>().Play();
	}
	
	void OnTriggerEnter( Collider coll){
		if (coll.tag=="Player") {
			PlaySound("SoundCoin");
			if (coinAdder!=null) {
				Instantiate(coinAdder,transform.position,transform.rotation);
			}
			GameObject.Find("Camera").GetComponent<gGame>().AddScore(score);
			Destroy (this.gameObject);
		}
	}
	
}
