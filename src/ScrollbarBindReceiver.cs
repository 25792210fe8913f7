/*
 * Writes bound numbers straight into a Scrollbar, to its size when applyValueToSize is set and to
 * its value otherwise. Strings are ignored.
 */
using UnityEngine;
using UnityEngine.UI;
namespace LordaRel
{
	[RequireComponent(typeof(Scrollbar))]
	public class ScrollbarBindReceiver : MonoBehaviour, IBindingReceiver {

		private Scrollbar _sb;


		public bool applyValueToSize;


		void Awake() {
			_sb = GetComponent<Scrollbar>();
		}

		void Update() {
			
		}


		/// <summary>
		/// Both scrollbar properties range from 0 to 1, so an int value is useful here only as 0 or
		/// 1.
		/// </summary>
		public void UpdateIntBindValue(int val) {
			if (applyValueToSize) {
				_sb.size = val;
			}
			else {
				_sb.value = val;
			}
		}

		public void UpdateFloatBindValue(float val) {

			if (applyValueToSize) {
				_sb.size = val;
			}
			else {
				_sb.value = val;
			}
		}

		public void UpdateStringBindValue(string val) {

		}


	}
}
