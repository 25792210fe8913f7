/*
 * Counts down from timeCountdown and, on each check, reports to TriggerActivation whether time has
 * run out. Time passes as the Time.time difference between checks. The countdown can be paused,
 * reset, extended or looped. The remaining time also goes to the optional bound objects as m:ss
 * text, whole seconds and raw seconds.
 */
using UnityEngine;

namespace LordaRel
{
	public class TimeCountdownCheck : CheckBase
	{

		public bool loop;
		public bool clockIsStopped;
		public float timeCountdown;
		public GameObject bindTimeString;
	public GameObject bindTimeInt;
	public GameObject bindTimeFloat;
	
		/// <summary>
		/// Zero means there is no reference time yet, so the next running check starts timing and
		/// reloads the full countdown.
		/// </summary>
		private float _timeLastCheck;
		private float _timeCount; 

		protected override void Init() {
			_timeCount = timeCountdown;
		}

		protected override void CheckCondition() {
			
			if (_timeCount <= 0) {
				_timeCount = 0;
				TriggerActivation(true);
				if (loop) {
					// Clearing the reference makes the running block below refill _timeCount, so a
					// looping countdown restarts in the same check that reported true.
					_timeLastCheck = 0;
				}
			}
			else {
				TriggerActivation(false);
			}

			if (!clockIsStopped) {

				if (_timeLastCheck == 0f) {
					_timeLastCheck = Time.time;
					_timeCount = timeCountdown;
				}

				float timeTicked = Time.time - _timeLastCheck;
				_timeCount = _timeCount - timeTicked;
				_timeLastCheck = Time.time;
			}
			else {
				// While stopped, the reference time keeps moving forward, so the paused interval
				// is not subtracted on resume. A zero reference stays zero so that timing restarts
				// fresh.
				if (_timeLastCheck != 0f) {
					_timeLastCheck = Time.time;
				}
			}



			if (bindTimeString) {
				int minutes = (int)(_timeCount / 60);
				// For example, 125.7 seconds gives minutes 2 and seconds 5, shown as 2:05. Under a
				// minute, 42.3 gives 0:42.
				int seconds = minutes > 0 ? (int)(_timeCount - (minutes * 60)) : (int)_timeCount;
				
				string result = minutes+":";
				if (seconds > 9) {
					result += seconds;
				}
				else {
					result += "0"+seconds;
				}
				UpdateBindValue(result, bindTimeString);
			}
			
			if (bindTimeInt) {
				
				UpdateBindValue((int)_timeCount, bindTimeInt);
			}
			
			if (bindTimeFloat) {
				
				UpdateBindValue(_timeCount, bindTimeFloat);
			}


		}

		public float GetRemainingTime() {
			return _timeCount;
		}

		public void ResetClock() {
			_timeCount = timeCountdown;
			_timeLastCheck = 0;
		}

		public void AddTime(float t) {
			_timeCount += t;
		}

		public void AddTime(int t) {
			AddTime((float)t);
		}

		public void StopClock() {
			clockIsStopped = true;
		}

		public void StartClock() {
			clockIsStopped = false;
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
