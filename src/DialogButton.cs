using UnityEngine;

/// <summary>
/// The button of every screen. A tap raises TouchDown_Click_Event with the button's object, and
/// Tagging is the number that the screen gives it.
/// </summary>
public class DialogButton : MonoBehaviour {

	public delegate void ClickHandler(GameObject sender);
	public event ClickHandler TouchDown_Click_Event;
	public int Tagging;

	void OnMouseDown () {
		if (TouchDown_Click_Event != null)
			TouchDown_Click_Event(gameObject);
	}
}
