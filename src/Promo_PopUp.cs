using UnityEngine;

/// <summary>
/// On the promo popup's target: ExampleClass and WebTextFileChecker send ref_OpenPoPUP once the
/// promo image is shown, and the popup opens.
/// </summary>
public class Promo_PopUp : MonoBehaviour {

	public GameObject popup;

	public void ref_OpenPoPUP () {
		popup.SetActive (true);
	}
}
