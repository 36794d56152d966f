/*
 * Each frame, casts a ray up to 30 units from the centre of the main camera's view. The crosshair
 * turns red when the hit object's root is tagged Enemy or the object itself is tagged Metal. Fire
 * is held only in that case, and only while the scene controller's crosshair is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class Camera_CrossAlerter : MonoBehaviour {
	public Image ref_crossHair;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The defaults are set before the raycast so that a frame where the ray hits nothing
		// leaves the crosshair white and fire released.
		ref_crossHair.color = Color.white;
		Singleton<Game_Controls>.Instance.ref_UI_Controller.weapon_Fire_Hold (false);
		Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f,0.5f,0));
		RaycastHit hit;


		if(Physics.Raycast(ray,out hit, 30)){
			if (hit.transform.gameObject.transform.root.transform.gameObject.CompareTag("Enemy")	 || hit.transform.gameObject.CompareTag("Metal")
			) {
				ref_crossHair.color = Color.red;
				if (Singleton<Game_Controller>.Instance.ref_Scene_Controller != null && Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_crossHair.activeInHierarchy) {
					Singleton<Game_Controls>.Instance.ref_UI_Controller.weapon_Fire_Hold (true);
				}
			} else {
				ref_crossHair.color = Color.white;
				Singleton<Game_Controls>.Instance.ref_UI_Controller.weapon_Fire_Hold (false);
			}
		}
	}
}
