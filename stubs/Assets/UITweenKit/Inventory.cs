// Asset stand-in (not the real UI tween kit's inventory example): item databases, items and equipment slots.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Shoulders, Bracers, Boots, Trinket }

	public int id16;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

public class InvGameItem
{
	public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Magical, Legendary }

	public readonly int id;
	public readonly InvBaseItem baseItem;
	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem item)
	{
		this.id = id;
		baseItem = item;
	}
}

public class InvDatabase : MonoBehaviour
{
	static readonly List<InvDatabase> databases = new List<InvDatabase>();

	public int databaseID;
	public List<InvBaseItem> items = new List<InvBaseItem>();

	// The enabled databases, in the order they were enabled.
	public static InvDatabase[] list { get { return databases.ToArray(); } }

	void OnEnable()
	{
		databases.Add(this);
	}

	void OnDisable()
	{
		databases.Remove(this);
	}

	// id = (databaseID << 16) | id16 of the item; null when no enabled database holds it.
	public static InvBaseItem FindByID(int id)
	{
		int dbID = id >> 16, id16 = id & 0xFFFF;
		foreach (InvDatabase db in databases)
		{
			if (db.databaseID != dbID)
				continue;
			foreach (InvBaseItem item in db.items)
				if (item.id16 == id16)
					return item;
		}
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	InvGameItem[] slots = new InvGameItem[System.Enum.GetValues(typeof(InvBaseItem.Slot)).Length];

	// The equipped items indexed by InvBaseItem.Slot (null where nothing is equipped).
	public InvGameItem[] equippedItems { get { return (InvGameItem[])slots.Clone(); } }

	// Puts item in its base item's slot and returns the item it replaced. An item without a
	// slot is not equipped and is handed back.
	public InvGameItem Equip(InvGameItem item)
	{
		if (item == null || item.baseItem == null || item.baseItem.slot == InvBaseItem.Slot.None)
			return item;
		int s = (int)item.baseItem.slot;
		InvGameItem previous = slots[s];
		slots[s] = item;
		return previous;
	}
}
