/*
 * Per-build configuration asset: local variable defaults, build flags, target store, ad timing and
 * order, a more-games link, and identifiers for the ad and analytics services.
 */
using System;
using UnityEngine;

namespace LordaRel
{
	public enum TargetStore {
		Other, GooglePlay
	}

	public class BuildProfile : ScriptableObject
	{
		[Serializable]
		public class DefaultLocalVariable {
			public string name;
			public string value;
		}

		public DefaultLocalVariable[] defaultVariables = new DefaultLocalVariable[0];
		public string[] flags = new string[0];
		public TargetStore target;

		public float adCooldownTime;
		public float adStartCooldownTime;
		public bool rewardedGivesCooldown;
		/// <summary>
		/// Comma-separated provider names in priority order; Ads.Init recognises only "ms".
		/// </summary>
		public string adsPriority;
		public string getMoreLink;

		public string msAppID;
		public string msAdUnitID;
		public string msRewardedAdUnitID;
		public int msRewardAmount;

		public string admobID;
		public string fuseID;
		public string fuseRewardedZone;
		public string pubnativeID;
		public string fanPlacementID;
		public string fanNativePlacementID;
		public string appleAppId;
		public string appsflyer;
	}
}
