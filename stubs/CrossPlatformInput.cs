// Stand-in for the standard assets' cross-platform input: axes and buttons hold what the host has set.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput {
	public static class CrossPlatformInputManager {
		static Dictionary<string, float> values = new ();
		public static void SetAxis (string name, float value) => values[name] = value;
		public static float GetAxis (string name) => values.GetValueOrDefault (name);
		// A button is held while its value is not 0.
		public static bool GetButton (string name) => GetAxis (name) != 0;
	}
}
