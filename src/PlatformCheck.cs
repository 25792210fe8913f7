/*
 * Reports whether the running platform belongs to one of the enabled platform groups; every group
 * starts enabled.
 */
using UnityEngine;

namespace LordaRel
{
	public class PlatformCheck : CheckBase
	{
		public bool iOS = true;
		public bool Android = true;
		public bool WindowsPhone = true;
		public bool Windows = true;
		
		
		protected override void CheckCondition() {
			bool show = false;
			RuntimePlatform platform = Application.platform;
			// Windows Store ARM builds count as WindowsPhone, while x86 and x64 builds count as
			// Windows. Any platform not listed here, including the editor, reports false.
			if ((Android && platform == RuntimePlatform.Android)
				|| (iOS && platform == RuntimePlatform.IPhonePlayer)
				|| (WindowsPhone && (platform == RuntimePlatform.WP8Player || platform == RuntimePlatform.WSAPlayerARM))
				|| (Windows && (platform == RuntimePlatform.WindowsPlayer || platform == RuntimePlatform.WSAPlayerX86 || platform == RuntimePlatform.WSAPlayerX64))) {
				show = true;
			}
			
			TriggerActivation(show);
			
		}
	}
}
