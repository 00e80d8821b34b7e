// Stand-in for the Unity engine, as far as the plugin uses it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Material : Object { }

	public class Mesh : Object { }

	public class Sprite : Object
	{
		public Color[] colors;
	}

	public struct Color
	{
		/// <summary>
		/// Unity's Color also has alpha, which its three-argument constructor sets to 1; here there
		/// is none.
		/// </summary>
		public float r, g, b;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
		}

		public static Color magenta => new Color(1, 0, 1);

		public override string ToString() => $"RGB({r}, {g}, {b})";
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
	}

	public class MonoBehaviour : Component { }

	public class Renderer : Component { }

	public class GameObject : Object
	{
		public List<GameObject> children = new List<GameObject>();
		List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
		}

		// As in the engine, Awake runs at once.
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
			return component;
		}

		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>(false).FirstOrDefault();

		// Nothing is inactive here.
		public T[] GetComponentsInChildren<T>(bool includeInactive) => components.OfType<T>().Concat(children.SelectMany(child => child.GetComponentsInChildren<T>(includeInactive))).ToArray();
	}

	// The placeholder bundle lists asset paths; a listed one loads blank, named after its file.
	public class AssetBundle
	{
		HashSet<string> paths;

		public static AssetBundle LoadFromStream(Stream stream) => new AssetBundle { paths = new HashSet<string>(new StreamReader(stream).ReadToEnd().Split('\n')) };

		public Object LoadAsset(string name, Type type)
		{
			if (!paths.Contains(name))
				return null;
			var asset = (Object)Activator.CreateInstance(type);
			asset.name = Path.GetFileNameWithoutExtension(name);
			return asset;
		}
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object => R2API.ResourcesAPI.Load(path, typeof(T)) as T;
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { On }
}

namespace UnityEngine.Networking
{
	class NetworkBehaviour { }
}
