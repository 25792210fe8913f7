/*
 * On every check, reads the PlayerPrefs entry under key and reports to TriggerActivation how it
 * compares with the configured constant. Only the entry type chosen by valueType is read. The
 * comparison rules match BindingValueCheck's, but there is no waiting for a first value.
 */
using System;
using UnityEngine;
namespace LordaRel
{
	public class PlayerPrefsCheck : CheckBase {

		
		
		public PlayerPrefsCheck.ValueType valueType; 
		
		
		public PlayerPrefsCheck.NumericCompareType numericType;
		public PlayerPrefsCheck.StringCompareType stringType;
		
		public int compareInt;
		public float compareFloat;
		public string compareString;
		public string key;



		private int bindInt;
		private float bindFloat;
		private string bindString;
		
		
		public enum ValueType {
			IntValue, FloatValue, StringValue
		}
		
		public enum NumericCompareType {
			Equals, GreaterThen, SmallerThen
		}
		
		public enum StringCompareType {
			Equals, Contains
		}
		
		
		protected override void CheckCondition() {
			if (valueType == ValueType.IntValue) {
				
				// PlayerPrefs returns 0, 0f or an empty string for a missing key, so an absent
				// entry compares as that default. For example, Equals with compareInt 0 gives
				// true.
				bindInt = PlayerPrefs.GetInt(key);
				if (numericType == NumericCompareType.Equals) {
					TriggerActivation(compareInt == bindInt);
				} else if (numericType == NumericCompareType.GreaterThen) {
					// GreaterThen means the stored value exceeds the constant: a stored 10 with
					// compareInt 3 gives true.
					TriggerActivation(compareInt < bindInt);
				} else {
					TriggerActivation(compareInt > bindInt);
				}
			} else if (valueType == ValueType.FloatValue) {
				
				bindFloat = PlayerPrefs.GetFloat(key);
				if (numericType == NumericCompareType.Equals) {
					TriggerActivation(compareFloat == bindFloat);
				} else if (numericType == NumericCompareType.GreaterThen) {
					TriggerActivation(compareFloat < bindFloat);
				} else {
					TriggerActivation(compareFloat > bindFloat);
				}
			} else {
				
				bindString = PlayerPrefs.GetString(key);
				if (stringType == StringCompareType.Equals) {
					TriggerActivation(compareString == bindString);
				} else {
					// Tests whether the stored string includes compareString, not the reverse.
					TriggerActivation(bindString.Contains(compareString));
				}
			}
		}
		
	}
}
