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
			// float.Parse uses the current culture and throws on null, empty or non-numeric text.
			OutputFloatNumber.Value = float.Parse(InputStringNumber.Value);
			Finish();
		}
	}
}
