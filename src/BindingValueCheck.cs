/*
 * Compares the latest value received through the binding methods with a configured constant and
 * reports the result to TriggerActivation on each check. Values arrive through the
 * Update*BindValue methods, which BindingUtil reaches by SendMessage. Until the first value
 * arrives, checks report nothing at all.
 */
using System;
using UnityEngine;

namespace LordaRel
{
	public class BindingValueCheck : CheckBase, IBindingReceiver
	{
		
		public BindingValueCheck.ValueType valueType; 
		public BindingValueCheck.NumericCompareType numericType;
		public BindingValueCheck.StringCompareType stringType;
	
		public int compareInt;
		public float compareFloat;
		public string compareString;
		
		
		public int bindInt;
		public float bindFloat;
		public string bindString;
		
		/// <summary>
		/// Only the receiver methods set this, and nothing shown clears it, so after the first
		/// value every later check compares.
		/// </summary>
		private bool haveValue;
		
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
			if (!haveValue) {
				return;
			}
			
			// Only the field matching valueType is compared. A value sent through another type's
			// method still sets haveValue but leaves this field at its old value.
			if (valueType == ValueType.IntValue) {
				
				if (numericType == NumericCompareType.Equals) {
					TriggerActivation(compareInt == bindInt);
				}
				else if (numericType == NumericCompareType.GreaterThen) {
					// GreaterThen means the bound value exceeds the constant: compareInt 5 and
					// bindInt 7 give true.
					TriggerActivation(compareInt < bindInt);
				}
				else {
					TriggerActivation(compareInt > bindInt);
				}
			}
			else if (valueType == ValueType.FloatValue) {
				
				if (numericType == NumericCompareType.Equals) {
					TriggerActivation(compareFloat == bindFloat);
				}
				else if (numericType == NumericCompareType.GreaterThen) {
					TriggerActivation(compareFloat < bindFloat);
				}
				else {
					TriggerActivation(compareFloat > bindFloat);
				}
			}
			else {
				if (stringType == StringCompareType.Equals) {
					TriggerActivation(compareString == bindString);
				}
				else {
					// Tests whether the bound string includes compareString, not the reverse.
					TriggerActivation(bindString.Contains(compareString));
				}
			}
		}
		
		public void UpdateIntBindValue(int val) {
			bindInt = val;
			haveValue = true;
		}
		
		public void UpdateFloatBindValue(float val) {
			bindFloat = val;
			haveValue = true;
		}
		
		public void UpdateStringBindValue(string val) {
			bindString= val;
			haveValue = true;
		
		}
		
		
	}
}
