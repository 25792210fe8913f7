#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

namespace LordaRel
{
	public class Settings : MonoBehaviour 
	{
        public static Dictionary<string, string> onlineSettings = new Dictionary<string, string>();
        public static Dictionary<string, string> defaultSettings = new Dictionary<string, string>();

		private CoreSettings _coreSettings;
		private BuildProfile _buildProfile;
        public CoreSettings CoreSettings {
			get { return _coreSettings; }
		}

		public BuildProfile BuildProfile {
			get { return _buildProfile; }
		}


		public void LoadSettings() {

			_coreSettings = (CoreSettings)Resources.Load("Settings/CoreSettings", typeof(CoreSettings));
			if (_coreSettings != null) {
				_buildProfile = _coreSettings.currentBuildProfile;
                if (_buildProfile == null) {
                    Debug.LogError("No BuildProfile is set!");
                    return;
                }


                foreach (BuildProfile.DefaultLocalVariable variable in _coreSettings.defaultSharedVariables)
                {
                    defaultSettings[variable.name] = variable.value;
                }

                foreach (BuildProfile.DefaultLocalVariable variable in _buildProfile.defaultVariables)
                {
                    if (defaultSettings.ContainsKey(variable.name))
                    {
                        defaultSettings[variable.name] = variable.value;
                    }
                    else
                    {
                        defaultSettings.Add(variable.name, variable.value);
                    }
                }




                
                string value = string.Empty;

                float floatValue = 0;
                value = GetVariable("cx_ads_cooldown");
                if (!string.IsNullOrEmpty(value) && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out floatValue))
                {
                    _buildProfile.adCooldownTime = floatValue;
                }

                value = GetVariable("cx_ads_startcooldown");
                if (!string.IsNullOrEmpty(value) && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out floatValue))
                {
                    _buildProfile.adStartCooldownTime = floatValue;
                }

                value = GetVariable("cx_ads_admob");
                if (value != null) {
                    _buildProfile.admobID = value;
                }

				value = GetVariable("cx_ads_fuse");
				if (value != null) {
					_buildProfile.fuseID = value;
				}

				value = GetVariable("cx_ads_pubnative");
				if (value != null) {
					_buildProfile.pubnativeID = value;
				}

				value = GetVariable("cx_ads_fanplacement");
				if (value != null) {
					_buildProfile.fanPlacementID = value;
				}

				value = GetVariable("cx_ads_fannativeplacement");
				if (value != null) {
					_buildProfile.fanNativePlacementID = value;
				}

                value = GetVariable("cx_ads_nativeserver");
                if (!string.IsNullOrEmpty(value))
                {
                    Pubnative.Core.PNAd.server_url = value;
                }

                
				value = GetVariable("cx_ads_rewardedzone");
				if (value != null) {
					_buildProfile.fuseRewardedZone = value;
				}

				value = GetVariable("cx_ads_rwdgivescooldown");
				if (value != null) {
					_buildProfile.rewardedGivesCooldown = value != "false";
				}

                value = GetVariable("cx_ads_msappid");
                if (value != null)
                {
                    _buildProfile.msAppID = value;
                }

                value = GetVariable("cx_ads_msadunitid");
                if (value != null)
                {
                    _buildProfile.msAdUnitID = value;
                }

                value = GetVariable("cx_ads_msrewardedadunitid");
                if (value != null)
                {
                    _buildProfile.msRewardedAdUnitID = value;
                }
                
                value = GetVariable("cx_ads_msrewardamount");
                int intValue = 0;
                if (!string.IsNullOrEmpty(value) && int.TryParse(value, out intValue))
                {
                    _buildProfile.msRewardAmount = intValue;
                }



				value = GetVariable("cx_ads_priority");
				if (value != null) {
						_buildProfile.adsPriority = value;
				}

				value = GetVariable("cx_ads_gmg");
				if (value != null) {
					_buildProfile.getMoreLink = value;
				}


				value = GetVariable("cx_appleappid");
				if (value != null) {
					_buildProfile.appleAppId = value;
				}

                value = GetVariable("cx_appsflyer");
                if (value != null)
                {
                    _buildProfile.appsflyer = value;
                }

            }
			else {
				Debug.LogError("CoreSettings NOT found!");
			}
		}
		
		public string GetAppVersion() 
		{
			if (_coreSettings)
				return _coreSettings.appVersion;
			else
				return string.Empty;
		}

		public string GetAppID() 
		{
			if (_coreSettings) 
				return _coreSettings.appID;
			else
				return string.Empty;
		}


		public TargetStore GetTargetStore() {
			if (_buildProfile != null) {
				return _buildProfile.target;
			}
			return TargetStore.Other;
		}

		public bool HasBuildFlag(string flagName) {
			if (_buildProfile != null) {
				foreach (string flag in _buildProfile.flags) {
					if (flag == flagName) {
						return true;
				}
			}
		}
			return false;
		}


        public string GetVariable(string name)
        {
            string returnValue = null;

            if (onlineSettings.TryGetValue(name, out returnValue))
            {
                return returnValue;
            }

            if (defaultSettings.TryGetValue(name, out returnValue))
            {
                return returnValue;
            }

            return null;
        }

        public string GetVariable(string name, string defaultValue)
        {
            string returnValue = GetVariable(name);
            if (string.IsNullOrEmpty(returnValue)) {
                returnValue = defaultValue;
            }
            return returnValue;
        }


	}
}
