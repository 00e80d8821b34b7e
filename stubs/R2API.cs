// Stand-in for R2API.
using System;
using System.Collections.Generic;
using System.Reflection;
using RoR2;
using UnityEngine;

namespace R2API
{
	public class R2API
	{
		public const string PluginGUID = "r2api";
	}

	public static class PrefabAPI { }

	public static class SurvivorAPI { }

	public class AssetBundleResourcesProvider
	{
		internal string prefix;
		internal AssetBundle bundle;

		public AssetBundleResourcesProvider(string prefix, AssetBundle bundle)
		{
			this.prefix = prefix;
			this.bundle = bundle;
		}
	}

	public static class ResourcesAPI
	{
		static Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();

		public static void AddProvider(AssetBundleResourcesProvider provider) => bundles[provider.prefix] = provider.bundle;

		// R2API's hook on Resources.Load: "@Prefix:path" loads path from @Prefix's bundle.
		internal static UnityEngine.Object Load(string path, Type type)
		{
			int colon = path.IndexOf(':');
			return colon > 0 && bundles.TryGetValue(path.Substring(0, colon), out var bundle) ? bundle.LoadAsset(path.Substring(colon + 1), type) : null;
		}
	}

	public static class LoadoutAPI
	{
		public struct SkinDefInfo
		{
			public SkinDef[] BaseSkins;
			public Sprite Icon;
			public string NameToken, UnlockableName, Name;
			public GameObject RootObject;
			public CharacterModel.RendererInfo[] RendererInfos;
			public SkinDef.MeshReplacement[] MeshReplacements;
			public SkinDef.GameObjectActivation[] GameObjectActivations;
			public SkinDef.ProjectileGhostReplacement[] ProjectileGhostReplacements;
			public SkinDef.MinionSkinReplacement[] MinionSkinReplacements;
		}

		/// <summary>
		/// R2API copies every field of the info; this stub keeps only name, token, icon, renderer
		/// infos and mesh replacements.
		/// </summary>
		public static SkinDef CreateNewSkinDef(SkinDefInfo skin) => new SkinDef { name = skin.Name, nameToken = skin.NameToken, icon = skin.Icon, rendererInfos = skin.RendererInfos, meshReplacements = skin.MeshReplacements };

		/// <summary>
		/// R2API draws the four colours into a texture-backed sprite; this stub only stores them.
		/// </summary>
		public static Sprite CreateSkinIcon(Color top, Color right, Color bottom, Color left) => new Sprite { colors = new[] { top, right, bottom, left } };
	}
}

namespace R2API.Utils
{
	public class R2APISubmoduleDependency : Attribute
	{
		public R2APISubmoduleDependency(params string[] submodules) { }
	}

	public static class Reflection
	{
		const BindingFlags StaticField = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		public static T GetFieldValue<T>(Type type, string name) => (T)type.GetField(name, StaticField).GetValue(null);

		public static void SetFieldValue(Type type, string name, object value) => type.GetField(name, StaticField).SetValue(null, value);
	}
}
