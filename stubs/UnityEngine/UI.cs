// Stand-in for Unity's engine: the UI components (UnityEngine.UI).
using System;

namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		private float sliderValue;

		public float minValue;

		public float maxValue = 1f;

		/// <summary>Setting the value clamps it into minValue..maxValue.</summary>
		public float value
		{
			get => sliderValue;
			set => sliderValue = Math.Clamp(value, minValue, maxValue);
		}
	}

	public class InputField : MonoBehaviour
	{
		public string text = "";
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
	}
}
