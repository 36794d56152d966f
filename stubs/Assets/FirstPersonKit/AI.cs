// Asset stand-in (not the real first-person kit): the non-player characters and the scene registry that lists them.
using System.Collections.Generic;
using UnityEngine;

public class NPCRegistry : MonoBehaviour
{
	// The scene's registry, for characters that were not given one.
	public static NPCRegistry current;
	public List<AI> Npcs = new List<AI>();

	void Awake()
	{
		current = this;
	}

	public void RegisterNPC(AI npc)
	{
		if (!Npcs.Contains(npc))
			Npcs.Add(npc);
	}

	public void UnregisterNPC(AI npc)
	{
		Npcs.Remove(npc);
	}
}

public class AI : MonoBehaviour
{
	public NPCRegistry NPCRegistryComponent;

	void Start()
	{
		if (NPCRegistryComponent == null)
			NPCRegistryComponent = NPCRegistry.current;
		if (NPCRegistryComponent != null)
			NPCRegistryComponent.RegisterNPC(this);
	}
}
