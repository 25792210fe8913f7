// Stand-ins for Unity's UI components Text, Image and Scrollbar.
using System;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour {
		public string text;
	}

	public class Image : MonoBehaviour {
		float _fillAmount = 1f;
		public float fillAmount { get => _fillAmount; set => _fillAmount = Math.Clamp(value, 0f, 1f); }
	}

	public class Scrollbar : MonoBehaviour {
		float _value, _size;
		public float value { get => _value; set => _value = Math.Clamp(value, 0f, 1f); }
		public float size { get => _size; set => _size = Math.Clamp(value, 0f, 1f); }
	}
}
