/*
 * Reports whether CxApi marks this as an update session, but only after initialization is done.
 */
using UnityEngine;

namespace LordaRel
{
	public class IsUpdateSessionCheck : CheckBase
	{
		protected override void CheckCondition() {
			if (CxApi.IsInitDone()) {
				
				TriggerActivation(CxApi.IsUpdateSession());
				
			}
		}
	}
}
