/*
 * Base Unity component for ad providers: Init, CacheAd and ShowAd do nothing here, and HasAd and
 * IsLoadingAd just report two protected flags.
 */
namespace LordaRel
{
	using UnityEngine;

	public class AdProviderBase : MonoBehaviour
	{
		/// <summary>
		/// Both flags start false and are never set in this class.
		/// </summary>
		protected bool hasAd;
		protected bool loadingAd;

		public virtual void Init(Settings sett, bool rewardedGroup = false)
		{
		}

		public virtual void CacheAd()
		{
		}

		public virtual void ShowAd()
		{
		}

		public virtual bool IsLoadingAd()
		{
			return loadingAd;
		}

		public virtual bool HasAd()
		{
			return hasAd;
		}

		public virtual bool UseForStartAd()
		{
			return true;
		}

		public virtual bool IsAvailable()
		{
			return true;
		}

		public virtual string GetName()
		{
			return string.Empty;
		}

		protected void Reward(int amount)
		{
			CxApi.Ads.RewardUser(amount);
		}
	}
}
