using UnityEngine;

/// <summary>
/// Attach this script to an object to equip the specified items at the start of the game.
/// This is intended for testing purposes only.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	/// <summary>
	/// Runs once, then removes only this component; the equipped items stay on the object.
	/// </summary>
	void Start ()
	{
		// Reuses an InvEquipment on this object or adds one; unknown IDs are logged and skipped.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			int qMax = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem bi = InvDatabase.FindByID(id);

				if (bi != null)
				{
					InvGameItem item = new InvGameItem(id, bi);
					// The integer Random.Range excludes 12, so quality is a value from 0 to 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, qMax);
					item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					eq.Equip(item);
				}
				else
				{
					Debug.LogWarning("Can't resolve the item ID of " + id);
				}
			}
		}

		// Destroy this object since it's not needed anyway
		Destroy(this);
	}
}
