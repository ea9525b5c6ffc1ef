// Stand-in for a plug-in's buttons example: its buttons are its object, which HideButtons hides.
using UnityEngine;

public class PlusButtonsAPIExample : MonoBehaviour
{
	public static PlusButtonsAPIExample mee;

	void Awake() { mee = this; }

	public void HideButtons() { gameObject.SetActive(false); }
}
