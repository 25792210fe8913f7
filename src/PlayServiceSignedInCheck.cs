/*
 * Each check, reports whether CxApi says the player is signed in to the play service.
 */
using UnityEngine;

namespace LordaRel
{
	public class PlayServiceSignedInCheck : CheckBase
	{
		protected override void CheckCondition() {
			TriggerActivation(CxApi.Play.IsSignedIn());
		}
	}
}
