/*
 * Shared healing loader that registers itself with Game_Controller in Start, so the references
 * other scripts use stay unset until then.
 */
using UnityEngine;
using UnityEngine.UI;
public class UI_helpingHand : MonoBehaviour {

	public float loading_value;
	public Image helpingHand;
	public Image helping_Loader;
	public Text ref_healing;
	private bool isFinished;
	void Start () {
		Singleton<Game_Controller>.Instance.ref_UIHelpingHand=this;
	}
	void Update () {
		if (helping_Loader.transform.parent.gameObject.activeInHierarchy) {
			// The fill grows by loading_value each frame, so its speed depends on frame rate: 0.01
			// at 60 fps fills in about 1.7 seconds.
			helping_Loader.fillAmount += loading_value;
			// Example: a fill of 0.456 rounds to 46 and shows as "Healing 46 %".
			float healing = Mathf.Round (helping_Loader.fillAmount * 100);
			ref_healing.text = "Healing " + healing.ToString ()+" %";
		}
		// isFinished is never set true, so any fill of 1 or more hides the loader and zeroes it.
		if (isFinished==false && helping_Loader.fillAmount>=1.0f) {
			reset_helpingLoader ();
		}
	}

	public void show_helpingLoader()
	{
		helping_Loader.transform.parent.gameObject.SetActive (true);
	}
	public void reset_helpingLoader()
	{
		isFinished = false;
		helping_Loader.transform.parent.gameObject.SetActive (false);
		helping_Loader.fillAmount = 0.0f;
	}
}
