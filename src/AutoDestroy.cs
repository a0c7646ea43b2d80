using UnityEngine;

/// <summary>
/// Removes its object either after timeAutoDelete seconds or once it falls below highMin, depending
/// on autoForTime.
/// </summary>
public class AutoDestroy : MonoBehaviour {
	public float highMin;
	public bool autoForTime;
	public float timeAutoDelete = 4;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		// The timer runs down in both modes, but only the timed mode reads it.
		timeAutoDelete -= Time.deltaTime;
		if (autoForTime) {	
			if (timeAutoDelete < 0) {
				Destroy (gameObject);
			}
		} else {
			if (this.transform.position.y < highMin) {
				Destroy (gameObject);	
			}
		}
	}
}
