/*
 * Each check, passes CxApi.Ads.HasAd to TriggerActivation, so activation follows ad availability.
 */
using UnityEngine;

namespace LordaRel
{
	public class AdCachedCheck : CheckBase
	{
		protected override void CheckCondition() {
			TriggerActivation(CxApi.Ads.HasAd());

		}
	}
}
