/*
 * Relays a mouse-up on this collider to ControllerOBJ via SendMessage(MethodName) and can shrink
 * the button by 1.15 for 0.1 s; clicks are ignored until it returns to scale.
 */
using UnityEngine;
using System.Collections;

public class JPUIButton : MonoBehaviour {
	[SerializeField]
	private GameObject ControllerOBJ;
	[SerializeField]
	private string MethodName;
	public bool isTapButtonSounds;
	private bool clicked;
	[SerializeField]
	private bool changeScaleWhenClick = true;
	Vector3 scale = Vector3.one;
	void Start () {
		// Saved once so the press animation always restores this scale.
		scale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseUp () {
		Debug.Log ("Click " + gameObject.name);
		if (clicked) {
			return;
		}
		clicked = true;
		if (ControllerOBJ != null && MethodName != null) {
			ControllerOBJ.SendMessage (MethodName);
		}
		if (changeScaleWhenClick) {
			StartCoroutine (WhiteClick ());
		} else {
			clicked = false;
		}
		
		
	}

	IEnumerator WhiteClick() {
		transform.localScale = (scale/1.15f);
		yield return new WaitForSeconds (0.1f);
		transform.localScale = scale;
		clicked = false;
	}
}
