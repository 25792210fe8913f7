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
			if (Android) {
				show = true;
			}
			
			TriggerActivation(show);
			
		}
	}
}
