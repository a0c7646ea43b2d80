/*
 * Spawns random obstacle prefabs under this object on a repeating timer, with the pool chosen by
 * the level that scoreDisplayer.score has reached in levelscoresList. Start counts a play, resets
 * scroll speed and delays the first spawn longer when it shows an interstitial. Once player.health
 * is zero, the next tick schedules hideUiCam, which lowers the UI camera and destroys this object,
 * ending the timer and its parented spawns.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameController: MonoBehaviour {
	public List<int> levelscoresList;
	public static GameController instance;
	public  float repeatTime = 4;
	public GameObject[] objectsLevel1;
	public GameObject[] objectsLevel2;
	public GameObject[] objectsLevel3;
	public GameObject[] objectsLevel4;
	public GameObject[] objectsLevel5;
	public GameObject[] objectsLevel6;
	public GameObject[] objectsLevel7;
	public GameObject[] objectsLevel8;
	public GameObject[] objectsLevel9;
	public GameObject[] objectsLevel10;
	public GameObject[] objectsLevel11;
	public GameObject[] objectsLevel12;

	public GameObject testObjet;


	public GameObject[] objects;
	public GameObject[] preloadParticles;
	public Camera	UiCam;
	void Awake() {
		instance = this;
	}


	void Start() {
		
		PLAYER_PROFILLERS.Add_TIME_PLAY(1);
		staticSpeed.scrollingSpeed = new Vector3 (0,-30,0);
		if (PLAYER_PROFILLERS.GetTimePlay() > 5){

			// Once the play count exceeds five, an interstitial scheduled 1.6 s in pushes the
			// first spawn from 2.5 s to 4.1 s.
			if (ObroriaAdmobCall.instance != null && !ObroriaAdmobCall.lastAdsIsRect){
				ObroriaAdmobCall.instance.RequestInterstitial();
				ObroriaAdmobCall.instance.ShowInterstitialDelay(1.6f);
				InvokeRepeating("createNew",4.1f, repeatTime);
			} else {
				InvokeRepeating("createNew",2.5f, repeatTime);
			}

		}else {
			Debug.Log("Dont show ads");
			InvokeRepeating("createNew",2.5f, repeatTime);
		}
		Debug.Log("Time play: " + PLAYER_PROFILLERS.GetTimePlay());
	}

	private void hideUiCam() {
		UiCam.depth = -100;
		Destroy (gameObject);
	}

	void createNew() {
		
		if (player.health <= 0) {
			Invoke ("hideUiCam", 0.5f);
			return;
		}
		GameObject g = Instantiate (GetObject ());
		g.transform.parent = transform;
	}

	GameObject GetObject () {
		GameObject[] objs = CurrentList ();
		// Random.Range with int arguments excludes the upper bound, so every index is possible; an
		// empty array throws.
		return objs [Random.Range (0, objs.Length)];
	}

	GameObject[] CurrentList() {

		int level = CurrentLevel();
	
		// Levels 0 and 1 share the first pool; from level 7 on, pools 7, 8, 9, 10, 11, 12, 11
		// repeat every seven levels through 34, and any other level falls to pool 12.
		switch (level)
		{
		case 0:
			return objectsLevel1;
		case 1:
			return objectsLevel1;
		case 2:
			return objectsLevel2;
		case 3:
			return objectsLevel3;
		case 4:
			return objectsLevel4;
		case 5:
			return objectsLevel5;
		case 6:
			return objectsLevel6;
		case 7:
			return objectsLevel7;
		case 8:
			return objectsLevel8;
		case 9:
			return objectsLevel9;
		case 10:
			return objectsLevel10;
		case 11:
			return objectsLevel11;
		case 12:
			return objectsLevel12;
		case 13:
			return objectsLevel11;
		case 14:
			return objectsLevel7;
		case 15:
			return objectsLevel8;
		case 16:
			return objectsLevel9;
		case 17:
			return objectsLevel10;
		case 18:
			return objectsLevel11;
		case 19:
			return objectsLevel12;
		case 20:
			return objectsLevel11;
		case 21:
			return objectsLevel7;
		case 22:
			return objectsLevel8;
		case 23:
			return objectsLevel9;
		case 24:
			return objectsLevel10;
		case 25:
			return objectsLevel11;
		case 26:
			return objectsLevel12;
		case 27:
			return objectsLevel11;
		case 28:
			return objectsLevel7;
		case 29:
			return objectsLevel8;
		case 30:
			return objectsLevel9;
		case 31:
			return objectsLevel10;
		case 32:
			return objectsLevel11;
		case 33:
			return objectsLevel12;
		case 34:
			return objectsLevel11;
		default:
			return objectsLevel12;

		}



	}

	/// <summary>
	/// Returns the index just before the first threshold above the score. With thresholds 0, 100,
	/// 250, a score of 150 stops at index 2 and returns 1; a score under the first entry gives 0,
	/// one reaching every entry gives Count − 1, and an empty list gives −1, which CurrentList
	/// sends to pool 12.
	/// </summary>
	public int CurrentLevel ()
	{
		for (int i = 0; i < levelscoresList.Count; i++) {
			if (levelscoresList[i] > scoreDisplayer.score){
				if (i == 0) {
					return i;
				} else {
					return i - 1;
				}
			}	
		}	
		return levelscoresList.Count - 1;
	}
}
