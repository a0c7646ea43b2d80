using UnityEngine;

public class NewSoundController : MonoBehaviour {
	public static NewSoundController instance;
	public AudioSource coin;
	void Awake() {
		// The last instance to wake becomes the shared one; callers check for null.
		instance  = this;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
