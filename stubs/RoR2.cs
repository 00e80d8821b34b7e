// Stand-in for the game (RoR2), with one survivor: Acrid.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;

namespace RoR2
{
	public enum SurvivorIndex { Croco }

	public class SurvivorDef
	{
		public GameObject bodyPrefab;
	}

	public static class SurvivorCatalog
	{
		static SurvivorDef[] survivorDefs;

		public static SurvivorDef GetSurvivorDef(SurvivorIndex survivorIndex) => survivorDefs[(int)survivorIndex];

		// The original: a model with a default skin and four renderers, body at 2, spines at 3.
		public static void Init() => On.RoR2.SurvivorCatalog.Run(() =>
		{
			var body = new GameObject("CrocoBody");
			var model = new GameObject("mdlCroco");
			body.children.Add(model);
			model.AddComponent<ModelSkinController>().skins = new[] { new SkinDef { name = "skinCrocoDefault", nameToken = "CROCO_SKIN_DEFAULT" } };
			foreach (var part in new[] { "Part0", "Part1", "Body", "Spines" })
			{
				var child = new GameObject(part);
				model.children.Add(child);
				child.AddComponent<Renderer>();
			}
			survivorDefs = new[] { new SurvivorDef { bodyPrefab = body } };
			BodyCatalog.Init(body);
		});
	}

	public static class BodyCatalog
	{
		static GameObject[] bodyPrefabs;
		static SkinDef[][] skins;

		internal static void Init(params GameObject[] prefabs)
		{
			bodyPrefabs = prefabs;
			skins = prefabs.Select(prefab => prefab.GetComponentInChildren<ModelSkinController>().skins).ToArray();
		}

		public static int FindBodyIndex(GameObject bodyPrefab) => Array.IndexOf(bodyPrefabs, bodyPrefab);

		public static SkinDef[] GetBodySkins(int bodyIndex) => skins[bodyIndex];
	}

	public class ModelSkinController : MonoBehaviour
	{
		public SkinDef[] skins;
	}

	/// <summary>
	/// The game's SkinDef is a ScriptableObject that can apply itself to a model; this stub only
	/// holds data.
	/// </summary>
	public class SkinDef : UnityEngine.Object
	{
		public string nameToken;
		public Sprite icon;
		public CharacterModel.RendererInfo[] rendererInfos = { };
		public MeshReplacement[] meshReplacements = { };

		public struct MeshReplacement
		{
			public Mesh mesh;
			public Renderer renderer;
		}

		public struct GameObjectActivation { }

		public struct ProjectileGhostReplacement { }

		public struct MinionSkinReplacement { }
	}

	public class CharacterModel
	{
		public struct RendererInfo
		{
			public Material defaultMaterial;
			public ShadowCastingMode defaultShadowCastingMode;
			public bool ignoreOverlays;
			public Renderer renderer;
		}
	}
}
