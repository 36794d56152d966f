// Asset stand-in (not the real first-person kit): the player's hit points; damage is handed on to the HUD's health bar.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
	public float hitPoints = 100f;
	public float maxHitPoints = 100f;

	public void ApplyDamage(float damage)
	{
		hitPoints = Mathf.Max(0f, hitPoints - damage);
		UI_Controller hud = Singleton<Game_Controls>.Instance.ref_UI_Controller;
		if (hud != null)
			hud.damage_HealthBAR(damage);
	}

	// Raises hit points by amount (or to the maximum when fullHeal), never above the maximum.
	public void HealPlayer(float amount, bool fullHeal)
	{
		hitPoints = fullHeal ? maxHitPoints : Mathf.Min(maxHitPoints, hitPoints + amount);
	}
}
