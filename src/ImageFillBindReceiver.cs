/*
 * Eases an Image's fill toward the last bound number. The receiver methods set the target, and
 * Update moves fillAmount toward it each frame. String values are ignored.
 */
using UnityEngine;
using UnityEngine.UI;
namespace LordaRel
{
	[RequireComponent(typeof(Image))]
	public class ImageFillBindReceiver : MonoBehaviour, IBindingReceiver {

		private Image _im;
		private float targetVal;
		public float speed = 3f;

		public float CurrentVal {
			get {
				return _im.fillAmount;
			}
			set {
				_im.fillAmount = value;
			}
		}

		void Awake() {
			_im = GetComponent<Image>();
		}



		public void UpdateFloatBindValue(float val) {
			targetVal = val;
		}

		public void UpdateIntBindValue(int val) {
			targetVal = val;
		}

		public void UpdateStringBindValue(string val) {

		}

		void Update() {
			// Each frame closes a fraction of the remaining gap: at 60 fps with speed 3, about 5
			// percent. The fill approaches the target without overshooting.
			CurrentVal = Mathf.Lerp(CurrentVal, targetVal, Time.deltaTime*speed);

		}



	}
}
