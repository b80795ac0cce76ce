/*
 * Converts a color variable on state entry into hue, saturation, value and a hex string, writing
 * each to an output variable.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(" === Tools ===")]
	[Tooltip("manage color conversion from RGB to HSV and HEX")]
	public class Color_Conversions : FsmStateAction
	{	
		[UIHint(UIHint.Variable)]
		[Tooltip(" the RGB color to convert.")]
		public FsmColor colore_input;
		
		Color coloreRGB;
		
		float colore_H;
		float colore_S;
		float colore_V;
		
		[UIHint(UIHint.Variable)]
		[Tooltip(" the new H value")]
		public FsmFloat colore_output_H;
		
		[UIHint(UIHint.Variable)]
		[Tooltip(" the new S value")]
		public FsmFloat colore_output_S;
		
		[UIHint(UIHint.Variable)]
		[Tooltip(" the new V value")]
		public FsmFloat colore_output_V;
		
		[UIHint(UIHint.Variable)]
		[Tooltip(" the new HEX value")]
		public FsmString colore_output_HEX;
		
		public override void Reset()
		{
		}
		

		public override void OnEnter()
		{
			coloreRGB = colore_input.Value;	
			
			// All three results fall in 0 to 1, so hue is a fraction of the circle, not degrees;
			// red (1,0,0) gives 0, 1, 1.
			Color.RGBToHSV(coloreRGB, out colore_H, out colore_S, out colore_V);
			
			colore_output_H.Value = colore_H;
			colore_output_S.Value = colore_S;
			colore_output_V.Value = colore_V;
			// Six hex digits without a leading '#', and alpha is dropped; the same red gives
			// "FF0000".
			colore_output_HEX.Value = ColorUtility.ToHtmlStringRGB(coloreRGB);
			
			Finish();
		}
	}
}
