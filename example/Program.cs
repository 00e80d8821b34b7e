// The host's part: BepInEx starts the plugin, the game runs its catalog.
using System;
using System.Linq;
using RoR2;
using UnityEngine;

// Starts the plugin as the host does, runs the game's catalog init, then prints each of Acrid's
// skins with its icon colours and, per renderer, its material and replacement mesh.
new GameObject("BepInEx_Manager").AddComponent<ThiccFemAcrid.ThiccFemAcrid>();
SurvivorCatalog.Init();
var body = SurvivorCatalog.GetSurvivorDef(SurvivorIndex.Croco).bodyPrefab;
foreach (var skin in BodyCatalog.GetBodySkins(BodyCatalog.FindBodyIndex(body)))
{
	Console.WriteLine($"{skin.name} ({skin.nameToken}) icon: {string.Join(", ", skin.icon?.colors ?? new Color[0])}");
	// A renderer with no mesh replacement matches none, so FirstOrDefault gives a default struct
	// whose null mesh prints as empty.
	foreach (var info in skin.rendererInfos)
		Console.WriteLine($"\t{info.renderer.gameObject.name}: material {info.defaultMaterial?.name}, mesh {skin.meshReplacements.FirstOrDefault(m => m.renderer == info.renderer).mesh?.name}");
}
