/*
 * Each check, passes CxApi.Ads.HasRewardedVideo to TriggerActivation, so activation follows
 * rewarded video availability.
 */
using UnityEngine;

namespace LordaRel
{
	public class RewardedVideoCachedCheck : CheckBase
	{
		protected override void CheckCondition() {
			TriggerActivation(CxApi.Ads.HasRewardedVideo());

		}
	}
}
