/*
 * Base for components that re-evaluate a condition every frame in CheckCondition and switch all
 * their objectsToActivate together through TriggerActivation; Init runs once at Start, before the
 * first check.
 */
using UnityEngine;

namespace LordaRel
{
	public abstract class CheckBase : MonoBehaviour
	{
		public GameObject[] objectsToActivate = new GameObject[0];

		void Start() {
			Init();
		}

		void Update() {
			CheckCondition();
		}

		protected virtual void Init() {
		}

		protected abstract void CheckCondition();

		protected void TriggerActivation(bool active) {
			foreach (GameObject obj in objectsToActivate) {
				obj.SetActive(active);
			}
		}
	}
}
