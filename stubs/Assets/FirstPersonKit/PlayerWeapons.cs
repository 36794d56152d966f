// Asset stand-in (not the real first-person kit): the player's gun, firing from the screen centre while fire is held.
using UnityEngine;

public class PlayerWeapons : MonoBehaviour
{
	public float damage = 25f;
	public float fireInterval = 0.15f;
	public float range = 500f;
	public int clipSize = 30;
	public int bulletsLeft = 30;
	public int totalAmmo = 90;

	float nextFire;

	// The ammo readout follows the gun every frame.
	void Update()
	{
		Report();
		InputControl input = Singleton<Game_Controls>.Instance.ref_input_Controller;
		if (input == null || !input.fireHold || Time.time < nextFire)
			return;
		if (bulletsLeft <= 0 && totalAmmo > 0)
		{
			// An empty clip is refilled from the ammo still carried.
			bulletsLeft = Mathf.Min(clipSize, totalAmmo);
			totalAmmo -= bulletsLeft;
		}
		if (bulletsLeft <= 0)
			return;
		nextFire = Time.time + fireInterval;
		bulletsLeft--;
		Camera cam = Camera.main;
		RaycastHit hit;
		if (cam != null && Physics.Raycast(cam.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)), out hit, range))
		{
			Enemy_Body body = hit.collider.GetComponent<Enemy_Body>();
			if (body != null)
				body.Damage_Enemey(damage);
		}
		Report();
	}

	void Report()
	{
		UI_Controller hud = Singleton<Game_Controls>.Instance.ref_UI_Controller;
		if (hud != null)
			hud.ref_remaimaningBullets(totalAmmo, bulletsLeft);
	}
}
