/*
 * Base for components that push values to bound objects: every frame Update calls the overridable
 * UpdateBindValues, where subclasses use the protected helpers that forward to BindingUtil.
 */
using UnityEngine;

namespace LordaRel
{
	public class BindSourceBase : MonoBehaviour
	{
		void Update() {
			UpdateBindValues();
		}


		protected virtual void UpdateBindValues() {
		
		}


		protected void UpdateBindValue(float val, GameObject bindWith) {
			BindingUtil.UpdateBindValue(val, bindWith);
		}

		protected void UpdateBindValue(int val, GameObject bindWith) {
			BindingUtil.UpdateBindValue(val, bindWith);
		}

		protected void UpdateBindValue(string val, GameObject bindWith) {
			BindingUtil.UpdateBindValue(val, bindWith);
		}
	}
}
