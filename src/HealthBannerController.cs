/*
 * Keeps the HUD current on timers: coin text every 0.1 s and heart icons every 1.5 s from
 * player.health, while heart backgrounds are set once at start.
 */
using UnityEngine;
using System.Collections.Generic;

public class HealthBannerController : MonoBehaviour {
	public List<GameObject> hearts;
	public List<GameObject> heartsBgs;
	public TextMesh cointTxtMesh;
	/// <summary>
	/// Both countdowns start at zero, so the first Update refreshes coins and hearts at once.
	/// </summary>
	private float timeCountUpdateHeartIcon;
	private float timeCountUpdateCoins;
	private int healthNum = -1;
	// Use this for initialization
	void Start () {
		SetActiveHeartIconsWhenStart ();
	}
	
	// Update is called once per frame
	void Update () {
		timeCountUpdateHeartIcon -= Time.deltaTime;
		timeCountUpdateCoins  -= Time.deltaTime;

		if(timeCountUpdateCoins <=0){
			timeCountUpdateCoins = 0.1f;
			cointTxtMesh.text = string.Empty + PLAYER_PROFILLERS.GetCoin ();
		}
		if (timeCountUpdateHeartIcon <= 0) {
			timeCountUpdateHeartIcon = 1.5f;

			SetActiveHeartIconsUpdate ();

		}

	}

	void SetActiveHeartIconsWhenStart(){
		if (healthNum != PLAYER_PROFILLERS.GetHealthLevel ()) {
			healthNum = PLAYER_PROFILLERS.GetHealthLevel ();
			for (int i = 0; i < hearts.Count; i++) {
				hearts [i].SetActive (i < healthNum);
				heartsBgs [i].SetActive (i < healthNum);
			}
		}
	}

	void SetActiveHeartIconsUpdate(){
		for (int i = 0; i < hearts.Count; i++) {
			// Only foreground hearts follow current health, so a lost heart leaves its start-time
			// background visible; heartsBgs needs at least as many entries as hearts.
			hearts[i].SetActive (i < player.health);
		}
	}
}
