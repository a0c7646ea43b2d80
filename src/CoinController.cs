using UnityEngine;

public class CoinController : MonoBehaviour
{
	private bool isHit;
	// Use this for initialization
	void Start ()
	{
		isHit = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void Hit ()
	{
		// Guards against counting one coin twice if Hit is called again before the deferred
		// Destroy takes effect.
		if (isHit) {
			return;
		}
		isHit = true;
		AddCoin ();
	}

	private void AddCoin ()
	{
		PLAYER_PROFILLERS.AddCoin (1);
		if (NewSoundController.instance != null) {
			NewSoundController.instance.coin.Play ();
		}
		Destroy (gameObject);
	}
}
