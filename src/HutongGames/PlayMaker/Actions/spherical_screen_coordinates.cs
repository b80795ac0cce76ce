/*
 * Converts a light's rotation angles into click coordinates. The signs of light_projection_x and
 * light_projection_z pick one of four formulas for click_x, and the sign of light_projection_y
 * picks one of two for click_y. Each formula scales degrees by 0.0175/1.575*256.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("=== Garbebex ===")]
	[Tooltip("convert spherical position from click&go to screen position")]
		
	public class spherical_screen_coordinates : FsmStateAction
	{
		public FsmFloat light_projection_x;
		public FsmFloat light_projection_y;
		public FsmFloat light_projection_z;
		public FsmFloat light_rotation_x;
		public FsmFloat light_rotation_y;
		[UIHint(UIHint.Variable)]
		public FsmFloat click_x;
		[UIHint(UIHint.Variable)]
		public FsmFloat click_y;
		
		public override void OnEnter()
		{
			if (light_projection_x.Value >= 0) // offset X: sector 1 e 4: destra
			{
				if (light_projection_z.Value >= 0) // sector 4 destra
				{
					// e.g. a rotation_y of 90 gives 90*0.0175/1.575*256 = 256, while 0 or 360
					// gives 512.
					click_x.Value = Mathf.Abs(180f - light_rotation_y.Value) * 0.0175f / 1.575f * 256;
				}
				if (light_projection_z.Value < 0) // sector 1 sinistra
				{
					click_x.Value = -1 *(256f + (90f - light_rotation_y.Value) * 0.0175f / 1.575f * 256);
				}
				
			}
			if (light_projection_x.Value < 0) // offset X: sector 2 e 3: sinistra
			{
				if (light_projection_z.Value >= 0) // sector 3 destra
				{
					click_x.Value = -1 * (Mathf.Abs(180f - light_rotation_y.Value) * 0.0175f / 1.575f) * 256;
				}
				if (light_projection_z.Value < 0) // sector 2 sinistra
				{
					click_x.Value = -1 * (256f + (90f - light_rotation_y.Value) * 0.0175f / 1.575f * 256);
				}
			}
			
			if (light_projection_y.Value >= 0) // offset Y positive
			{
				click_y.Value = light_rotation_x.Value * 0.0175f / 1.575f * 256;
			}
			if (light_projection_y.Value < 0) // offset Y negative
			{
				// e.g. a rotation_x of 270 gives -(90*0.0175/1.575*256) = -256.
				click_y.Value = -1 * ((360f - (light_rotation_x.Value)) * 0.0175f / 1.575f * 256);
			}
			
			Finish();
		}

	}
}
