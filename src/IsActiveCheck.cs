/*
 * Reports objectToCheck's own active flag, ignoring its parents; with no object assigned, nothing
 * is reported.
 */
using UnityEngine;

namespace LordaRel
{
	public class IsActiveCheck : CheckBase
	{
		public GameObject objectToCheck; 

		protected override void CheckCondition() {
			if (objectToCheck != null) {
				TriggerActivation(objectToCheck.activeSelf);
			}
		}
	}
}
