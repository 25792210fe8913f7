/*
 * Delivers a bound value to a target object. If the target has a UI Text, the value is written as
 * text. Otherwise the value goes by SendMessage to the matching UpdateFloat/Int/StringBindValue
 * method on the target's components.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LordaRel
{
	public class BindingUtil : ScriptableObject
	{

		public static void UpdateBindValue(float val, GameObject bindWith) {
			Text textElement = bindWith.GetComponent<Text>();
			if (textElement) {
				textElement.text = string.Empty+val;
			}
			else {
				// With DontRequireReceiver, a target that has no such method drops the value
				// instead of logging an error.
				bindWith.SendMessage("UpdateFloatBindValue", val, SendMessageOptions.DontRequireReceiver);
			}
		}

		public static void UpdateBindValue(int val, GameObject bindWith) {
			Text textElement = bindWith.GetComponent<Text>();
			if (textElement) {
				textElement.text = string.Empty+val;
			}
			else {
				bindWith.SendMessage("UpdateIntBindValue", val, SendMessageOptions.DontRequireReceiver);
			}
		}

		public static void UpdateBindValue(string val, GameObject bindWith) {
			Text textElement = bindWith.GetComponent<Text>();
			if (textElement) {
				textElement.text = val;
			}
			else {
				bindWith.SendMessage("UpdateStringBindValue", val, SendMessageOptions.DontRequireReceiver);
			}
		}

	}
}
