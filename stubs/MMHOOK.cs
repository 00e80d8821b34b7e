// Stand-in for the hook library (MMHOOK): the last hook added runs outermost.
using System;

namespace On.RoR2
{
	public static class SurvivorCatalog
	{
		public delegate void orig_Init();
		public delegate void hook_Init(orig_Init orig);
		public static event hook_Init Init;

		internal static void Run(orig_Init orig)
		{
			foreach (hook_Init hook in Init?.GetInvocationList() ?? new Delegate[0])
			{
				var inner = orig;
				orig = () => hook(inner);
			}
			orig();
		}
	}
}
