using UnityEngine;

/// <summary>
/// Attach this script to an object to equip the specified items at the start of the game.
/// This is intended for testing purposes only.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	/// <summary>
	/// Equips a random item from the first database only; does nothing without equipment or items.
	/// </summary>
	void OnClick ()
	{
		if (equipment == null) return;

		System.Collections.Generic.List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int qMax = 12;
		int index = Random.Range(0, items.Count);
		InvBaseItem bi = items[index];
		// Passes the item's list position as its ID.
		InvGameItem item = new InvGameItem(index, bi);
		// The integer Random.Range excludes 12, giving quality values 0 to 11.
		item.quality = (InvGameItem.Quality)Random.Range(0, qMax);
		item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
		equipment.Equip(item);
	}
}
