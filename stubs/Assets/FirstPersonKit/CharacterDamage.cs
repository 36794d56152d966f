// Asset stand-in (not the real first-person kit): hit points of a non-player character, destroyed at zero.
using UnityEngine;

public class CharacterDamage : MonoBehaviour
{
	public float hitPoints = 100f;

	public void ApplyDamage(float damage, Vector3 attackDir, Vector3 attackerPos, Transform attacker)
	{
		if (hitPoints <= 0f)
			return;
		hitPoints -= damage;
		if (hitPoints <= 0f)
			Destroy(gameObject);
	}
}
