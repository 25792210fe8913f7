/*
 * Each check, reports whether CxApi says the play service is available.
 */
using UnityEngine;

namespace LordaRel
{
	public class PlayServiceAvailableCheck : CheckBase
	{
		protected override void CheckCondition() {
			
			TriggerActivation(CxApi.Play.IsAvailable());
		}
	}
}
