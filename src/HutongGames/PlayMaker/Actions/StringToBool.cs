/*
 * Sets output_bool from input_string, accepting only True, true, False and false; any other text
 * leaves output_bool unchanged, and the action then finishes.
 */
using System;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.StringOperation)]
	[Tooltip ("Converts a String into a bool value")]
	public class StringToBool : FsmStateAction
	{
		public FsmString input_string;

		public FsmBool output_bool;

		public override void OnEnter ()
		{
			if (input_string.Value == "True" || input_string.Value == "true") {
				output_bool.Value = true;
			} else if (input_string.Value == "False" || input_string.Value == "false") {
				output_bool.Value = false;
			}

			Finish();
		}
	}
}
