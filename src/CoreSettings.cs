/*
 * App-wide settings asset holding the app version and id, the build profile in use, and the
 * defaults for shared variables.
 */
using UnityEngine;

namespace LordaRel
{
	public class CoreSettings : ScriptableObject
	{
		public string appVersion;
		public string appID;
		public BuildProfile currentBuildProfile;
		public BuildProfile.DefaultLocalVariable[] defaultSharedVariables = new BuildProfile.DefaultLocalVariable[0];
	}
}
