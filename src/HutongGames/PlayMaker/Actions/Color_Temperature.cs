/*
 * Turns a temperature in kelvin into an RGB color on state entry and writes its red, green and
 * blue channels to separate float variables.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(" === Tools ===")]
	[Tooltip("manage color conversion from kelvin to RGBA")]
	public class Color_Temperature : FsmStateAction
	{	
		[UIHint(UIHint.Variable)]
		[Tooltip(" ")]
		public FsmFloat input_temperature;
		
		Color colore_RGB_conversion;
		
		[UIHint(UIHint.Variable)]
		[Tooltip(" ")]
		public FsmFloat output_colore_R;
		
		[UIHint(UIHint.Variable)]
		[Tooltip(" ")]
		public FsmFloat output_colore_G;
		
		[UIHint(UIHint.Variable)]
		[Tooltip(" ")]
		public FsmFloat output_colore_B;

		public override void OnEnter()
		{
			// The input is read as kelvin; the returned color's alpha is not passed on to any
			// output.
			colore_RGB_conversion = Mathf.CorrelatedColorTemperatureToRGB ( input_temperature.Value );
			
			output_colore_R.Value = colore_RGB_conversion.r;
			output_colore_G.Value = colore_RGB_conversion.g;
			output_colore_B.Value = colore_RGB_conversion.b;
			
			Finish();
		}
	}
}
