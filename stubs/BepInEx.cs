// Stand-in for BepInEx.
using System;
using UnityEngine;

namespace BepInEx
{
	public class BaseUnityPlugin : MonoBehaviour { }

	public class BepInPlugin : Attribute
	{
		/// <summary>
		/// Drops its arguments, which BepInEx keeps.
		/// </summary>
		public BepInPlugin(string guid, string name, string version) { }
	}

	public class BepInDependency : Attribute
	{
		public enum DependencyFlags { HardDependency = 1 }

		public BepInDependency(string guid, DependencyFlags flags) { }
	}
}
