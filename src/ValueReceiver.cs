/*
 * Keeps the latest bound value in public fields. Numeric updates fill all three forms, while
 * string updates change only stringValue.
 */
using UnityEngine;


namespace LordaRel
{
	public class ValueReceiver : MonoBehaviour,IBindingReceiver {
		
		public float floatVal;
		public int intValue;
		public string stringValue;



		public void UpdateIntBindValue(int val) {
			intValue = val;
			floatVal = val;
			stringValue = string.Empty+val;
		}

		public void UpdateFloatBindValue(float val) {
			// The cast truncates toward zero, so 2.9 stores 2 and -2.9 stores -2.
			intValue = (int)val;
			floatVal = val;
			stringValue = string.Empty+val;

		}

		public void UpdateStringBindValue(string val) {
			stringValue = string.Empty + val;
		}
		
		
	}
}
