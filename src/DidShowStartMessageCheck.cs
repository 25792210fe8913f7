/*
 * Each check, reports whether CxApi says the start message was already shown.
 */
using UnityEngine;

namespace LordaRel
{
	public class DidShowStartMessageCheck : CheckBase
	{
		protected override void CheckCondition() {
			TriggerActivation(CxApi.DidShowStartMessage());
		}
	}
}
