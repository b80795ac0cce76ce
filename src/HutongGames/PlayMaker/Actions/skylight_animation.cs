/*
 * Maps a timeline slider's position to fourteen sky parameters. The slider position becomes a 0 to
 * 1 fraction, and each CURRENT value is linearly interpolated between its MIN and MAX at that
 * fraction. The fourteen MIN, MAX and CURRENT triples are independent of each other and share only
 * that fraction. The work runs once on entry, so the outputs follow the slider only when the state
 * is entered again.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using UnityEngine.UI;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(" === Garbebex ===")]
	[Tooltip("computes the animation values for Skylight module")]

	public class SkyLight_Animation : FsmStateAction
    	{
		
		/// <summary>
		/// Source of the timeline position; only minValue, maxValue and value are read.
		/// </summary>
		public Slider Timeline_Slider;
		/// <summary>
		/// Each parameter has a MIN and a MAX input and a CURRENT output; MIN may exceed MAX, in
		/// which case the output falls as the slider rises.
		/// </summary>
		public FsmFloat MIN_sun_intensity;
		public FsmFloat MAX_sun_intensity;
		public FsmFloat CURRENT_sun_intensity;
		public FsmFloat MIN_sun_day_time;
		public FsmFloat MAX_sun_day_time;
		public FsmFloat CURRENT_sun_day_time;
		public FsmFloat MIN_atmosphere_reyleigh;
		public FsmFloat MAX_atmosphere_reyleigh;
		public FsmFloat CURRENT_atmosphere_reyleigh;
		public FsmFloat MIN_atmosphere_g;
		public FsmFloat MAX_atmosphere_g;
		public FsmFloat CURRENT_atmosphere_g;
		public FsmFloat MIN_atmosphere_mie;
		public FsmFloat MAX_atmosphere_mie;
		public FsmFloat CURRENT_atmosphere_mie;
		public FsmFloat MIN_atmosphere_turbidity;
		public FsmFloat MAX_atmosphere_turbidity;
		public FsmFloat CURRENT_atmosphere_turbidity;
		public FsmFloat MIN_clouds_density;
		public FsmFloat MAX_clouds_density;
		public FsmFloat CURRENT_clouds_density;
		public FsmFloat MIN_clouds_fragments;
		public FsmFloat MAX_clouds_fragments;
		public FsmFloat CURRENT_clouds_fragments;
		public FsmFloat MIN_clouds_quality;
		public FsmFloat MAX_clouds_quality;
		public FsmFloat CURRENT_clouds_quality;
		public FsmFloat MIN_clouds_detail;
		public FsmFloat MAX_clouds_detail;
		public FsmFloat CURRENT_clouds_detail;
		public FsmFloat MIN_clouds_brightness;
		public FsmFloat MAX_clouds_brightness;
		public FsmFloat CURRENT_clouds_brightness;
		public FsmFloat MIN_clouds_scattering;
		public FsmFloat MAX_clouds_scattering;
		public FsmFloat CURRENT_clouds_scattering;
		public FsmFloat MIN_clouds_posX;
		public FsmFloat MAX_clouds_posX;
		public FsmFloat CURRENT_clouds_posX;
		public FsmFloat MIN_clouds_posY;
		public FsmFloat MAX_clouds_posY;
		public FsmFloat CURRENT_clouds_posY;

		/// <summary>
		/// Shown in the Inspector as a section label; OnEnter does not read it.
		/// </summary>
		public string input_values = ">>>>>> INPUT VALUES <<<<<<";

		public override void OnEnter()
		{
			// The slider's place in its range, 0 to 1; e.g. value 50 on a 0 to 100 slider gives 0.5.
			// A zero range gives 0.
			float time_normalizer = Mathf.InverseLerp(Timeline_Slider.minValue, Timeline_Slider.maxValue, Timeline_Slider.value);
			// Mathf.Lerp clamps the fraction to 0 to 1, so each result stays between its MIN and
			// MAX; e.g. MIN 20 and MAX 80 at 0.25 give 35.
			CURRENT_sun_intensity.Value = Mathf.Lerp(MIN_sun_intensity.Value, MAX_sun_intensity.Value, time_normalizer);
			CURRENT_sun_day_time.Value = Mathf.Lerp(MIN_sun_day_time.Value, MAX_sun_day_time.Value, time_normalizer);
			CURRENT_atmosphere_reyleigh.Value = Mathf.Lerp(MIN_atmosphere_reyleigh.Value, MAX_atmosphere_reyleigh.Value, time_normalizer);
			CURRENT_atmosphere_g.Value = Mathf.Lerp(MIN_atmosphere_g.Value, MAX_atmosphere_g.Value, time_normalizer);
			CURRENT_atmosphere_mie.Value = Mathf.Lerp(MIN_atmosphere_mie.Value, MAX_atmosphere_mie.Value, time_normalizer);
			CURRENT_atmosphere_turbidity.Value = Mathf.Lerp(MIN_atmosphere_turbidity.Value, MAX_atmosphere_turbidity.Value, time_normalizer);
			CURRENT_clouds_density.Value = Mathf.Lerp(MIN_clouds_density.Value, MAX_clouds_density.Value, time_normalizer);
			CURRENT_clouds_fragments.Value = Mathf.Lerp(MIN_clouds_fragments.Value, MAX_clouds_fragments.Value, time_normalizer);
			CURRENT_clouds_quality.Value = Mathf.Lerp(MIN_clouds_quality.Value, MAX_clouds_quality.Value, time_normalizer);
			CURRENT_clouds_detail.Value = Mathf.Lerp(MIN_clouds_detail.Value, MAX_clouds_detail.Value, time_normalizer);
			CURRENT_clouds_brightness.Value = Mathf.Lerp(MIN_clouds_brightness.Value, MAX_clouds_brightness.Value, time_normalizer);
			CURRENT_clouds_scattering.Value = Mathf.Lerp(MIN_clouds_scattering.Value, MAX_clouds_scattering.Value, time_normalizer);
			CURRENT_clouds_posX.Value = Mathf.Lerp(MIN_clouds_posX.Value, MAX_clouds_posX.Value, time_normalizer);
			CURRENT_clouds_posY.Value = Mathf.Lerp(MIN_clouds_posY.Value, MAX_clouds_posY.Value, time_normalizer);
			Finish();
		}
    	}

}
