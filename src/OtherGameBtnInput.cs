/*
 * On mouse release, sends a named message to a controller object and briefly shrinks the button,
 * ignoring further clicks until it restores.
 */
using UnityEngine;
using System.Collections;

public class OtherGameBtnInput : MonoBehaviour
{

	#region " Variable "

	[SerializeField]
	private GameObject ControllerOBJ;
	[SerializeField]
	private string MethodName;
	public bool isTapButtonSounds = false;


	bool clicked = false;
	[SerializeField]
	private bool changeScaleWhenClick = true;
	Vector3 scale = Vector3.one;

	#endregion

	void Start()
	{
		// Captured once so the click animation always restores the authored scale.
		this.scale = this.transform.localScale;
	}

	void Update()
	{
	}

	void OnMouseUp()
	{
		Debug.Log("Click " + this.gameObject.name);
		// Guards against repeat clicks while the shrink coroutine is still running.
		if (this.clicked)
			return;
		this.clicked = true;

		if (this.ControllerOBJ != null && this.MethodName != null)
		{
			this.ControllerOBJ.SendMessage(this.MethodName);
		}

		if (this.changeScaleWhenClick)
		{
			StartCoroutine(this.WhiteClick());
		}
		else
		{
			this.clicked = false;
		}
	}

	IEnumerator WhiteClick()
	{
		// A scale of 1 becomes about 0.87 for 0.1 seconds.
		this.transform.localScale = this.scale / 1.15f;

		yield return new WaitForSeconds(0.1f);

		this.transform.localScale = this.scale;

		this.clicked = false;
	}
}
