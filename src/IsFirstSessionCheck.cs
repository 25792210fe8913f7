/*
 * Reports whether CxApi marks this as the first session, but only after initialization is done.
 */
using UnityEngine;

namespace LordaRel
{
	public class IsFirstSessionCheck : CheckBase
	{
		protected override void CheckCondition() {
			if (CxApi.IsInitDone()) {
			
				TriggerActivation(CxApi.IsFirstSession());
			
			}
		}
	}
}
