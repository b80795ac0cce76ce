using System.Globalization;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("=== Dario ===")]
	[Tooltip("performs conversion from string to float")]
	public class StringToFloat : FsmStateAction
	{
		public FsmString InputStringNumber;

		public FsmFloat OutputFloatNumber;

		public override void OnEnter()
		{
			// A dot is read as the decimal point on any machine, then the local separator; text that
			// is neither leaves the output as it was.
			if (float.TryParse(InputStringNumber.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out float number) || float.TryParse(InputStringNumber.Value, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
			{
				OutputFloatNumber.Value = number;
			}
			Finish();
		}
	}
}
