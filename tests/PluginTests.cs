/*
 * Checks, with the plugin started once for the whole class, that Resources.Load finds its bundle
 * under the "@ThiccFemAcrid" prefix, and that after the catalog init Acrid's skins are the default
 * one plus two new ones. Both new skins put materials and meshes on renderers 2 and 3.
 */
using System;
using System.Linq;
using RoR2;
using UnityEngine;
using Xunit;

public class PluginTests
{
	// The host starts the plugin once.
	static PluginTests() => new GameObject("BepInEx_Manager").AddComponent<ThiccFemAcrid.ThiccFemAcrid>();

	[Fact]
	public void StartRegistersTheBundleUnderItsPrefix()
	{
		// The name comes from the listed path's file name, so "spinesTH" proves the path was
		// found; a miss returns null and throws here.
		Assert.Equal("spinesTH", Resources.Load<Material>("@ThiccFemAcrid:Assets/Com/acrid1/spinesTH.mat").name);
	}

	[Fact]
	public void CatalogInitAppendsBothSkinsToAcrid()
	{
		SurvivorCatalog.Init();
		var body = SurvivorCatalog.GetSurvivorDef(SurvivorIndex.Croco).bodyPrefab;
		var renderers = body.GetComponentsInChildren<Renderer>(true);
		var skins = BodyCatalog.GetBodySkins(BodyCatalog.FindBodyIndex(body));
		// Renderer infos print as "index:material", then mesh replacements as "index:mesh".
		// Renderers are numbered Part0, Part1, Body, Spines, so Body is 2 and Spines 3.
		string Parts(SkinDef skin) => string.Join(" ", skin.rendererInfos.Select(info => $"{Array.IndexOf(renderers, info.renderer)}:{info.defaultMaterial.name}")
			.Concat(skin.meshReplacements.Select(replacement => $"{Array.IndexOf(renderers, replacement.renderer)}:{replacement.mesh.name}")));

		// Same, not Equal: the catalog must hold the controller's own array, not a copy.
		Assert.Same(body.GetComponentInChildren<ModelSkinController>().skins, skins);
		Assert.Equal(new[] { "skinCrocoDefault", "THICCFEMACRID_SKIN", "THICCFEMALBINBOACRID_SKIN" }, skins.Select(skin => skin.name));
		Assert.Equal("2:acridBodyTH 3:spinesTH 2:CrocoMeshThicc 3:CrocoSpineMeshModified", Parts(skins[1]));
		Assert.Equal("2:acridBodyAltTH 3:spinesTH 2:CrocoMeshThicc 3:CrocoSpineMeshModified", Parts(skins[2]));
	}
}
