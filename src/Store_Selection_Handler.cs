using UnityEngine;

/// <summary>
/// Sits beside Store_ScreenUI; tells whether the weapons category (panel 1) is shown and puts the
/// weapons list back to its saved state.
/// </summary>
public class Store_Selection_Handler : MonoBehaviour {

	public bool isweaponactive = true;

	void Update () {
		Store_ScreenUI store = GetComponent<Store_ScreenUI> ();
		if (store != null && store.ref_Pannles.Length > 1) {
			isweaponactive = store.ref_Pannles [1].activeSelf;
		}
	}

	/// <summary>
	/// Owned weapons show equipped and cannot be bought; the others can.
	/// </summary>
	public void Basic_Store_Settings () {
		if (Singleton<Game_Controller>.Instance.ref_Store_Inventory != null) {
			Singleton<Game_Controller>.Instance.ref_Store_Inventory.UpdateGunStatus ();
		}
	}
}
