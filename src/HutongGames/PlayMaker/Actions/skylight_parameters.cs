/*
 * Turns the sky inputs into derived render values, a clock time and on-screen label strings. It
 * then pushes cloud brightness, density and detail into the cloud material and sets the cloud
 * particles' start size. Everything is computed from the inputs in one pass on entry. Apart from
 * scratch fields, no state is kept between runs, and the action finishes at once.
 */
using System;
using HutongGames.PlayMaker;
using UnityEngine;
using UnityEngine.UI;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(" === Garbebex ===")]
	[Tooltip("computes the parameters for Skylight module")]

	public class SkyLight_Parameters : FsmStateAction
    {
			/// <summary>
			/// Inspector section labels; OnEnter does not read them.
			/// </summary>
			public string input_values = ">>>>>> INPUT VALUES <<<<<<";
			public FsmFloat sun_intensity; 
			public FsmFloat sun_day_percentage;
			public FsmFloat atmosphere_reyleigh; 
			public FsmFloat atmosphere_g; 
			public FsmFloat atmosphere_mie; 
			public FsmFloat atmosphere_turbidity;
			public FsmFloat clouds_density;
			public FsmFloat clouds_fragments;
			public FsmFloat clouds_quality;
			public FsmFloat clouds_detail;
			public FsmFloat clouds_brightness;
			public FsmFloat clouds_scattering;
			public FsmFloat clouds_posx;
			public FsmFloat clouds_posy;

			public string output_values = ">>>>>> OUTPUT VALUES <<<<<<";
			public FsmMaterial particle_clouds_material;
			public FsmGameObject particle_clouds_emitter;
			/// <summary>
			/// Looked up from particle_clouds_emitter on each OnEnter.
			/// </summary>
			ParticleSystem particle_clouds_component;

			public FsmFloat sun_disk_intensity;
			public FsmFloat sun_disk_scale;

			/// <summary>
			/// Scratch totals: whole seconds since midnight, then those seconds as whole minutes
			/// and whole hours.
			/// </summary>
			int hours_draft;
			int minutes_draft;
			int seconds_draft;

			public FsmInt sun_day_time_hours;
			public FsmInt sun_day_time_minutes;
			public FsmInt sun_day_time_seconds;

			public FsmFloat atmosphere_volume_light;

			public FsmFloat clouds_volume_attenuation;

			public string output_strings = ">>>>>> OUTPUT STRINGS <<<<<<";

			public FsmString sun_intensity_str;
			public FsmString sun_day_time_str;
			public FsmString atmosphere_reyleigh_str;
			public FsmString atmosphere_g_str;
			public FsmString atmosphere_humidity_str;
			public FsmString atmosphere_turbidity_str;
			public FsmString clouds_density_str;
			public FsmString clouds_fragments_str;
			public FsmString clouds_quality_str;
			public FsmString clouds_detail_str;
			public FsmString clouds_brightness_str;
			public FsmString clouds_scattering_str;
			public FsmString clouds_posx_str;
			public FsmString clouds_posy_str;
			

	/// <summary>
	/// Sun disk intensity is intensity*10*(1 - density/2)^2 + 1, e.g. intensity 1 and density 1
	/// give 3.5; the disk scale is 110 - density*50, e.g. 60 at density 1. The density label uses
	/// an unclamped remap from -5..10 to 0..100 and prints a float, e.g. density 1 gives 40. The
	/// quality label casts before dividing, so integer division truncates, e.g. 10 gives 3.
	/// </summary>
	public override void OnEnter()
		{	
			//sun disk intensity
			sun_disk_intensity.Value = sun_intensity.Value * 10 * (float)Math.Pow(1-(clouds_density.Value*0.5f),2) + 1;
			//sun disk scale
			sun_disk_scale.Value = 100f - clouds_density.Value*50f + 10;

			//sun intensity
			sun_intensity_str.Value = "sun intensity: " + (int) sun_intensity.Value  + " %";

			//day percentage
			float seconds_temp = Mathf.Lerp(4*3600+1,20*3600-1,sun_day_percentage.Value);
			// The fraction maps to 14401 to 71999 seconds, i.e. 4:0:1 to 19:59:59; e.g. 0.5 gives
			// 43200 seconds, 720 minutes and 12 hours, which is 12:0:0.
			seconds_draft = (int) seconds_temp;
			minutes_draft = seconds_draft/60;
			hours_draft = minutes_draft/60;
			// Subtracting the whole minutes or hours leaves the remainder, the same as % 60.
			sun_day_time_seconds.Value = seconds_draft - minutes_draft*60; 
			sun_day_time_minutes.Value = minutes_draft - hours_draft*60;
			sun_day_time_hours.Value = hours_draft;

			// Fields are not zero-padded, so 12:05:03 shows as 12:5:3.
			sun_day_time_str.Value = "time of day (24H): " + sun_day_time_hours.Value + ":" +  sun_day_time_minutes.Value + ":" + sun_day_time_seconds.Value; 


			//atmosphere_volume_light
			atmosphere_volume_light.Value = sun_intensity.Value*5;
			//atmosphere_reyleigh
			atmosphere_reyleigh_str.Value = "light scattering: " + (int) (atmosphere_reyleigh.Value*5) + " %";

			//atmosphere_g
			atmosphere_g_str.Value = "aerial perspective: " + (int) (atmosphere_g.Value*100) + " %";

			//atmosphere_mie
			atmosphere_humidity_str.Value = "humidity: " + (int) atmosphere_mie.Value + " %";

			//atmosphere_turbidity
			atmosphere_turbidity_str.Value = "air quality: " + (int) (atmosphere_turbidity.Value*100) + " %";


			//clouds_volume_attenuation
			clouds_volume_attenuation.Value = sun_intensity.Value*10;

			//clouds_density
			clouds_density_str.Value = "clouds density: " + Unity.Mathematics.math.remap(-5f, 10f, 0f, 100, clouds_density.Value) + " %";
				
			//clouds_fragments
			clouds_fragments_str.Value = "clouds fragments: " + (int) (clouds_fragments.Value*5) + " %";
			
			//clouds_quality
			clouds_quality_str.Value = "clouds quality: " + (int) clouds_quality.Value/3 + " %";
			
			//clouds_detail
			clouds_detail_str.Value = "clouds detail: " + (int) (clouds_detail.Value*2) + " %";
			
			//clouds_brightness
			clouds_brightness_str.Value = "clouds brightness: " + (int) (clouds_brightness.Value*20) + " %";

			//clouds_scattering
			clouds_scattering_str.Value = "clouds scattering: " + (int) (clouds_scattering.Value*100) + " %";

			//clouds_posx
			clouds_posx_str.Value = "clouds shift (left/right): " + (int) (clouds_posx.Value*360) + "°";
			
			//clouds_posy
			clouds_posy_str.Value = "clouds shift (forward/backward): " + (int) (clouds_posy.Value*360) + "°";
			
			// This writes to the material object held in the variable, so every renderer that uses
			// it changes.
			particle_clouds_material.Value.SetFloat("_ParticleCloudsBrightness", clouds_brightness.Value);
			particle_clouds_material.Value.SetFloat("_ParticleCloudsDensity", clouds_density.Value);
			particle_clouds_material.Value.SetFloat("_ParticleCloudsDetail", clouds_detail.Value);

			// If the emitter has no ParticleSystem, this is null and the next line throws.
			particle_clouds_component = particle_clouds_emitter.Value.GetComponent<ParticleSystem>();
			// e.g. a fragments value of 5 gives a start size of 0.5.
			particle_clouds_component.startSize = clouds_fragments.Value/10;

			Finish();
		}	
    }

}
