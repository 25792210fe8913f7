/*
 * Each check, reports whether Escape was released this frame; Unity also maps Android's back
 * button to Escape.
 */
using UnityEngine;

namespace LordaRel
{
	public class BackButtonCheck : CheckBase
	{
		protected override void CheckCondition() {
			TriggerActivation(Input.GetKeyUp(KeyCode.Escape));
			
		}
	}
}
