/*
 * Each check, reports whether the current settings contain the build flag named in buildFlagName.
 */
using UnityEngine;

namespace LordaRel
{
	public class BuildFlagCheck : CheckBase
	{
		public string buildFlagName;

		protected override void CheckCondition() {
			TriggerActivation(CxApi.Settings.HasBuildFlag(buildFlagName));
		}
	}
}
