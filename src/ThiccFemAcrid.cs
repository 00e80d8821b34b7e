/*
 * Adds two extra skins to the Croco survivor. On plugin load, an asset bundle embedded in the
 * assembly is registered so that Resources.Load can reach its assets under the "@ThiccFemAcrid"
 * prefix. Once the survivor catalog has initialized, the skin builder reads the Croco body prefab
 * and builds two skin definitions that swap the body and spine meshes and materials. It appends
 * them to the model's skin controller, then writes that array into the body catalog's skin table.
 */
using System;
using R2API;
using R2API.Utils;
using RoR2;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Rendering;

using BepInEx;

namespace ThiccFemAcrid
{
    [BepInDependency(R2API.R2API.PluginGUID, BepInDependency.DependencyFlags.HardDependency)]    
    [BepInPlugin("com.examplemodder.acthicc", "Thicc Fem Acrid", "1.0.0")]
    [R2APISubmoduleDependency(nameof(PrefabAPI), nameof(LoadoutAPI), nameof(SurvivorAPI), nameof(ResourcesAPI))]
    public class ThiccFemAcrid : BaseUnityPlugin
    {
        void Awake()
        {
			// The bundle must be registered here, before the catalog hook below runs any
			// Resources.Load with the "@ThiccFemAcrid:" prefix; otherwise those material and mesh
			// lookups have no provider to resolve against.
			using (var assetStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ThiccFemAcrid.femcrid1"))
			{
				var bundle = AssetBundle.LoadFromStream(assetStream);
				var provider = new AssetBundleResourcesProvider("@ThiccFemAcrid", bundle);
				ResourcesAPI.AddProvider(provider);
			}
			// Calling orig() first lets the survivor catalog fill in its survivor definitions and
			// body prefabs before the skin builder looks up Croco.
			On.RoR2.SurvivorCatalog.Init += (orig) =>
			{
				orig();
				AddThiccFemAcridSkin();
			};
        }

		private void AddThiccFemAcridSkin()
		{
			SurvivorDef survivor = SurvivorCatalog.GetSurvivorDef(SurvivorIndex.Croco);
			GameObject bodyPrefab = survivor.bodyPrefab;
			// Passing true also collects inactive children. Indices 2 and 3 below rely on the body
			// renderer and the spine renderer sitting at those positions in the prefab's hierarchy
			// order.
			Renderer[] characterRenderers = bodyPrefab.GetComponentsInChildren<Renderer>(true);
			ModelSkinController controller = bodyPrefab.GetComponentInChildren<ModelSkinController>();
			GameObject crocoRoot = controller.gameObject;

			// Base skin 0 supplies every setting this skin leaves alone. Each renderer, 2 and 3,
			// gets both a new material and a new mesh, so body and spines change together.
			LoadoutAPI.SkinDefInfo skinDefInfoClassic = new LoadoutAPI.SkinDefInfo
			{
				Icon = LoadoutAPI.CreateSkinIcon(Color.magenta, new Color(0.556f, 0.933f, 0.286f), new Color(0.384f, 0.023f, 0.6f), new Color(0.831f, 0.862f, 0.619f)),
				Name = "THICCFEMACRID_SKIN",
				NameToken = "Curvaceous",
				RootObject = crocoRoot,
				BaseSkins = new SkinDef[]
				{
				controller.skins[0]
				},
				UnlockableName = "",
				GameObjectActivations = new SkinDef.GameObjectActivation[0],
				RendererInfos = new CharacterModel.RendererInfo[]
				{
				new CharacterModel.RendererInfo
				{
				defaultMaterial = Resources.Load<Material>("@ThiccFemAcrid:Assets/Com/acrid1/acridBodyTH.mat"),
				defaultShadowCastingMode = ShadowCastingMode.On,
				ignoreOverlays = false,
				renderer = characterRenderers[2]
				},
				new CharacterModel.RendererInfo
				{
				defaultMaterial = Resources.Load<Material>("@ThiccFemAcrid:Assets/Com/acrid1/spinesTH.mat"),
				defaultShadowCastingMode = ShadowCastingMode.On,
				ignoreOverlays = false,
				renderer = characterRenderers[3]
				}
				},
				MeshReplacements = new SkinDef.MeshReplacement[]
				{
				new SkinDef.MeshReplacement
				{
				mesh = Resources.Load<Mesh>("@ThiccFemAcrid:Assets/Com/acrid1/CrocoMeshThicc.mesh"),
				renderer = characterRenderers[2]
				},
				new SkinDef.MeshReplacement
				{
				mesh = Resources.Load<Mesh>("@ThiccFemAcrid:Assets/Com/acrid1/CrocoSpineMeshModified.asset"),
				renderer = characterRenderers[3]
				}
				},
				ProjectileGhostReplacements = new SkinDef.ProjectileGhostReplacement[0],
				MinionSkinReplacements = new SkinDef.MinionSkinReplacement[0]
			};


			// Matches the classic skin except for its name, icon colours and body material. The
			// spine material and both meshes are shared.
			LoadoutAPI.SkinDefInfo skinDefInfoAlbino = new LoadoutAPI.SkinDefInfo
			{
				Icon = LoadoutAPI.CreateSkinIcon(new Color(0.752f, 0.823f, 0.866f), new Color(0.87f, 0.45f, 0.811f), new Color(0.921f, 0.796f, 0.905f), new Color(0.831f, 0.862f, 0.619f)),
				Name = "THICCFEMALBINBOACRID_SKIN",
				NameToken = "Curvaceous Albino",
				RootObject = crocoRoot,
				BaseSkins = new SkinDef[]
				{
				controller.skins[0]
				},
				UnlockableName = "",
				GameObjectActivations = new SkinDef.GameObjectActivation[0],
				RendererInfos = new CharacterModel.RendererInfo[]
				{
				new CharacterModel.RendererInfo
				{
				defaultMaterial = Resources.Load<Material>("@ThiccFemAcrid:Assets/Com/acrid1/acridBodyAltTH.mat"),
				defaultShadowCastingMode = ShadowCastingMode.On,
				ignoreOverlays = false,
				renderer = characterRenderers[2]
				},
				new CharacterModel.RendererInfo
				{
				defaultMaterial = Resources.Load<Material>("@ThiccFemAcrid:Assets/Com/acrid1/spinesTH.mat"),
				defaultShadowCastingMode = ShadowCastingMode.On,
				ignoreOverlays = false,
				renderer = characterRenderers[3]
				}
				},
				MeshReplacements = new SkinDef.MeshReplacement[]
				{
				new SkinDef.MeshReplacement
				{
				mesh = Resources.Load<Mesh>("@ThiccFemAcrid:Assets/Com/acrid1/CrocoMeshThicc.mesh"),
				renderer = characterRenderers[2]
				},
				new SkinDef.MeshReplacement
				{
				mesh = Resources.Load<Mesh>("@ThiccFemAcrid:Assets/Com/acrid1/CrocoSpineMeshModified.asset"),
				renderer = characterRenderers[3]
				}
				},
				ProjectileGhostReplacements = new SkinDef.ProjectileGhostReplacement[0],
				MinionSkinReplacements = new SkinDef.MinionSkinReplacement[0]
			};


			// The array grows one slot at a time. For example, with 2 existing skins, the classic
			// skin lands at index 2 and the albino at index 3.
			Array.Resize(ref controller.skins, controller.skins.Length + 1);
			controller.skins[controller.skins.Length - 1] = LoadoutAPI.CreateNewSkinDef(skinDefInfoClassic);
			Array.Resize(ref controller.skins, controller.skins.Length + 1);
			controller.skins[controller.skins.Length - 1] = LoadoutAPI.CreateNewSkinDef(skinDefInfoAlbino);

			// The body catalog keeps a skin array per body index, read here by field name through
			// reflection. Pointing Croco's entry at the enlarged controller array lets the catalog
			// see both new skins, not just the controller.
			SkinDef[][] bodySkins = Reflection.GetFieldValue<SkinDef[][]>(typeof(BodyCatalog), "skins");
			bodySkins[BodyCatalog.FindBodyIndex(bodyPrefab)] = controller.skins;
			Reflection.SetFieldValue(typeof(BodyCatalog), "skins", bodySkins);
		}
	}
}
