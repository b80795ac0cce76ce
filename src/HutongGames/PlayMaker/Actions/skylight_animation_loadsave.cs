/*
 * Saves or loads the MIN and MAX ends of fourteen sky parameters as two strings, as TimeOperation
 * selects. Saving joins the app version and the values into one string per end. Loading splits
 * each string on '+' into sections, on ':' to drop each section's tag, then on ';' where a section
 * holds several values, and parses each number with float.Parse. Loading reads by fixed positions
 * that mirror the save order, so both methods must change together. Each branch calls Finish
 * itself.
 */
using System;
using HutongGames.PlayMaker;
using UnityEngine;
using UnityEngine.UI;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(" === Garbebex ===")]
	[Tooltip("parse the values for Animator in Skylight module")]

	public class SkyLight_Animation_LoadSave : FsmStateAction
    	{
		/// <summary>
		/// Selects which of the two methods OnEnter runs.
		/// </summary>
		public enum Operation { SaveAnimatorValues, LoadAnimatorValues };
		public Operation TimeOperation;

		public Slider Timeline_Slider;
		public FsmFloat MIN_sun_intensity;
		public FsmFloat MAX_sun_intensity;
		public FsmFloat MIN_sun_day_time;
		public FsmFloat MAX_sun_day_time;
		public FsmFloat MIN_atmosphere_reyleigh;
		public FsmFloat MAX_atmosphere_reyleigh;
		public FsmFloat MIN_atmosphere_g;
		public FsmFloat MAX_atmosphere_g;
		public FsmFloat MIN_atmosphere_mie;
		public FsmFloat MAX_atmosphere_mie;
		public FsmFloat MIN_atmosphere_turbidity;
		public FsmFloat MAX_atmosphere_turbidity;
		public FsmFloat MIN_clouds_density;
		public FsmFloat MAX_clouds_density;
		public FsmFloat MIN_clouds_fragments;
		public FsmFloat MAX_clouds_fragments;
		public FsmFloat MIN_clouds_quality;
		public FsmFloat MAX_clouds_quality;
		public FsmFloat MIN_clouds_detail;
		public FsmFloat MAX_clouds_detail;
		public FsmFloat MIN_clouds_brightness;
		public FsmFloat MAX_clouds_brightness;
		public FsmFloat MIN_clouds_scattering;
		public FsmFloat MAX_clouds_scattering;
		public FsmFloat MIN_clouds_posX;
		public FsmFloat MAX_clouds_posX;
		public FsmFloat MIN_clouds_posY;
		public FsmFloat MAX_clouds_posY;
		/// <summary>
		/// Text forms of the MIN and MAX sets, written by DoSaveAnimatorValues and read by
		/// DoLoadAnimatorValues.
		/// </summary>
		public FsmString SkyLightAnimatorSaveStringMIN;
		public FsmString SkyLightAnimatorSaveStringMAX;

	public override void OnEnter()
		{
			switch (TimeOperation) 
			{
				case Operation.SaveAnimatorValues:
					DoSaveAnimatorValues();
					break;

				case Operation.LoadAnimatorValues:
					DoLoadAnimatorValues();
					break;
			}
		}

		/// <summary>
		/// Builds two strings with the same layout, one from the MIN fields and one from the MAX
		/// fields.
		/// </summary>
		public void DoSaveAnimatorValues()
		{
			// Layout: the version, then '+SL_time:' and the day time, '+SL_sun:' and the
			// intensity, '+SL_athmosphere:' and four ';'-separated values, then '+SL_clouds:' and
			// eight ';'-separated values; e.g. version 1.0 with time 0.2 and intensity 50 starts
			// '1.0+SL_time:0.2+SL_sun:50+SL_athmosphere:'. Numbers are written in the current
			// culture's format.
			SkyLightAnimatorSaveStringMIN.Value = Application.version + "+SL_time:" + MIN_sun_day_time.Value  + "+SL_sun:" + MIN_sun_intensity.Value + "+SL_athmosphere:" + MIN_atmosphere_reyleigh.Value + ";" + MIN_atmosphere_g.Value + ";" +  MIN_atmosphere_mie.Value + ";" + MIN_atmosphere_turbidity.Value + "+SL_clouds:" + MIN_clouds_density.Value + ";" + MIN_clouds_fragments.Value + ";" + MIN_clouds_quality.Value + ";" + MIN_clouds_detail.Value + ";" + MIN_clouds_brightness.Value + ";" + MIN_clouds_scattering.Value + ";" + MIN_clouds_posX.Value + ";" + MIN_clouds_posY.Value;
			SkyLightAnimatorSaveStringMAX.Value = Application.version + "+SL_time:" + MAX_sun_day_time.Value  + "+SL_sun:" + MAX_sun_intensity.Value + "+SL_athmosphere:" + MAX_atmosphere_reyleigh.Value + ";" + MAX_atmosphere_g.Value + ";" +  MAX_atmosphere_mie.Value + ";" + MAX_atmosphere_turbidity.Value + "+SL_clouds:" + MAX_clouds_density.Value + ";" + MAX_clouds_fragments.Value + ";" + MAX_clouds_quality.Value + ";" + MAX_clouds_detail.Value + ";" + MAX_clouds_brightness.Value + ";" + MAX_clouds_scattering.Value + ";" + MAX_clouds_posX.Value + ";" + MAX_clouds_posY.Value;
			Finish();
		}

		/// <summary>
		/// A string with fewer sections or values throws IndexOutOfRangeException, and a
		/// non-numeric value throws FormatException; values parsed before the failure stay
		/// assigned, and Finish is not reached.
		/// </summary>
		public void DoLoadAnimatorValues()
		{
			// Split takes its separators as char arrays; each of these strings holds one
			// character.
			string MIN_splitter_string1 = "+";
			string MIN_splitter_string2 = ";";
			string MIN_splitter_string3 = ":";
			// Section 0 is the version, 1 the time, 2 the sun intensity, 3 the atmosphere and 4
			// the clouds; a '+' inside the version text would shift every index.
			string[] MIN_substrings = SkyLightAnimatorSaveStringMIN.Value.Split(MIN_splitter_string1.ToCharArray());
			string MIN_check_app_version = MIN_substrings 
			[0];
			string MIN_get_sun_day_time_val = MIN_substrings[1];
			// Splitting 'SL_time:0.2' on ':' gives the tag at [0] and the number at [1].
			string[] MIN_feed_sun_day_time = MIN_get_sun_day_time_val.Split(MIN_splitter_string3.ToCharArray());
			string MIN_only_val_sun_day_time_val = MIN_feed_sun_day_time[1];
			// float.Parse uses the current culture, so a string round-trips only when it is saved
			// and loaded under the same number format.
			MIN_sun_day_time.Value = float.Parse(MIN_only_val_sun_day_time_val);
			string MIN_get_sun_intensity_val = MIN_substrings[2];
			string[] MIN_feed_sun_intensity = MIN_get_sun_intensity_val.Split(MIN_splitter_string3.ToCharArray());
			string MIN_only_val_sun_intensity_val = MIN_feed_sun_intensity[1];
			MIN_sun_intensity.Value = float.Parse(MIN_only_val_sun_intensity_val);
			string MIN_get_atmosphere_values = MIN_substrings[3];
			string[] MIN_feed_atmosphere = MIN_get_atmosphere_values.Split(MIN_splitter_string3.ToCharArray());
			string MIN_only_vals_atmosphere_values = MIN_feed_atmosphere[1];
			// The four atmosphere values come in the order reyleigh, g, mie and turbidity, as the
			// save writes them.
			string[] MIN_substrings_atmosphere = MIN_only_vals_atmosphere_values.Split(MIN_splitter_string2.ToCharArray());
			string MIN_only_val_reyleigh_val = MIN_substrings_atmosphere [0];
			MIN_atmosphere_reyleigh.Value = float.Parse(MIN_only_val_reyleigh_val);
			string MIN_only_val_g_val = MIN_substrings_atmosphere [1];
			MIN_atmosphere_g.Value = float.Parse(MIN_only_val_g_val);
			string MIN_only_val_mie_val = MIN_substrings_atmosphere [2];
			MIN_atmosphere_mie.Value = float.Parse(MIN_only_val_mie_val);
			string MIN_only_val_turbidity_val = MIN_substrings_atmosphere [3];
			MIN_atmosphere_turbidity.Value = float.Parse(MIN_only_val_turbidity_val);
			string MIN_get_clouds_values = MIN_substrings[4];
			string[] MIN_feed_clouds = MIN_get_clouds_values.Split(MIN_splitter_string3.ToCharArray());
			string MIN_only_vals_clouds_values = MIN_feed_clouds [1];
			// The eight cloud values come in the order density, fragments, quality, detail,
			// brightness, scattering, posX and posY.
			string[] MIN_substrings_clouds= MIN_only_vals_clouds_values.Split(MIN_splitter_string2.ToCharArray());
			string MIN_only_clouds_feed1 = MIN_substrings_clouds [0];
			MIN_clouds_density.Value = float.Parse(MIN_only_clouds_feed1);
			string MIN_only_clouds_feed2 = MIN_substrings_clouds [1];
			MIN_clouds_fragments.Value = float.Parse(MIN_only_clouds_feed2);
			string MIN_only_clouds_feed3 = MIN_substrings_clouds [2];
			MIN_clouds_quality.Value = float.Parse(MIN_only_clouds_feed3);
			string MIN_only_clouds_feed4 = MIN_substrings_clouds [3];
			MIN_clouds_detail.Value = float.Parse(MIN_only_clouds_feed4);
			string MIN_only_clouds_feed5 = MIN_substrings_clouds [4];
			MIN_clouds_brightness.Value = float.Parse(MIN_only_clouds_feed5);
			string MIN_only_clouds_feed6 = MIN_substrings_clouds [5];
			MIN_clouds_scattering.Value = float.Parse(MIN_only_clouds_feed6);
			string MIN_only_clouds_feed7 = MIN_substrings_clouds [6];
			MIN_clouds_posX.Value = float.Parse(MIN_only_clouds_feed7);
			string MIN_only_clouds_feed8 = MIN_substrings_clouds [7];
			MIN_clouds_posY.Value = float.Parse(MIN_only_clouds_feed8);

			// The MAX string is parsed exactly like the MIN string above, into the MAX fields.
			string MAX_splitter_string1 = "+";
			string MAX_splitter_string2 = ";";
			string MAX_splitter_string3 = ":";
			string[] MAX_substrings = SkyLightAnimatorSaveStringMAX.Value.Split(MAX_splitter_string1.ToCharArray());
			string MAX_check_app_version = MAX_substrings 
			[0];
			string MAX_get_sun_day_time_val = MAX_substrings[1];
			string[] MAX_feed_sun_day_time = MAX_get_sun_day_time_val.Split(MAX_splitter_string3.ToCharArray());
			string MAX_only_val_sun_day_time_val = MAX_feed_sun_day_time[1];
			MAX_sun_day_time.Value = float.Parse(MAX_only_val_sun_day_time_val);
			string MAX_get_sun_intensity_val = MAX_substrings[2];
			string[] MAX_feed_sun_intensity = MAX_get_sun_intensity_val.Split(MAX_splitter_string3.ToCharArray());
			string MAX_only_val_sun_intensity_val = MAX_feed_sun_intensity[1];
			MAX_sun_intensity.Value = float.Parse(MAX_only_val_sun_intensity_val);
			string MAX_get_atmosphere_values = MAX_substrings[3];
			string[] MAX_feed_atmosphere = MAX_get_atmosphere_values.Split(MAX_splitter_string3.ToCharArray());
			string MAX_only_vals_atmosphere_values = MAX_feed_atmosphere[1];
			string[] MAX_substrings_atmosphere = MAX_only_vals_atmosphere_values.Split(MAX_splitter_string2.ToCharArray());
			string MAX_only_val_reyleigh_val = MAX_substrings_atmosphere [0];
			MAX_atmosphere_reyleigh.Value = float.Parse(MAX_only_val_reyleigh_val);
			string MAX_only_val_g_val = MAX_substrings_atmosphere [1];
			MAX_atmosphere_g.Value = float.Parse(MAX_only_val_g_val);
			string MAX_only_val_mie_val = MAX_substrings_atmosphere [2];
			MAX_atmosphere_mie.Value = float.Parse(MAX_only_val_mie_val);
			string MAX_only_val_turbidity_val = MAX_substrings_atmosphere [3];
			MAX_atmosphere_turbidity.Value = float.Parse(MAX_only_val_turbidity_val);
			string MAX_get_clouds_values = MAX_substrings[4];
			string[] MAX_feed_clouds = MAX_get_clouds_values.Split(MAX_splitter_string3.ToCharArray());
			string MAX_only_vals_clouds_values = MAX_feed_clouds [1];
			string[] MAX_substrings_clouds= MAX_only_vals_clouds_values.Split(MAX_splitter_string2.ToCharArray());
			string MAX_only_clouds_feed1 = MAX_substrings_clouds [0];
			MAX_clouds_density.Value = float.Parse(MAX_only_clouds_feed1);
			string MAX_only_clouds_feed2 = MAX_substrings_clouds [1];
			MAX_clouds_fragments.Value = float.Parse(MAX_only_clouds_feed2);
			string MAX_only_clouds_feed3 = MAX_substrings_clouds [2];
			MAX_clouds_quality.Value = float.Parse(MAX_only_clouds_feed3);
			string MAX_only_clouds_feed4 = MAX_substrings_clouds [3];
			MAX_clouds_detail.Value = float.Parse(MAX_only_clouds_feed4);
			string MAX_only_clouds_feed5 = MAX_substrings_clouds [4];
			MAX_clouds_brightness.Value = float.Parse(MAX_only_clouds_feed5);
			string MAX_only_clouds_feed6 = MAX_substrings_clouds [5];
			MAX_clouds_scattering.Value = float.Parse(MAX_only_clouds_feed6);
			string MAX_only_clouds_feed7 = MAX_substrings_clouds [6];
			MAX_clouds_posX.Value = float.Parse(MAX_only_clouds_feed7);
			string MAX_only_clouds_feed8 = MAX_substrings_clouds [7];
			MAX_clouds_posY.Value = float.Parse(MAX_only_clouds_feed8);

			Finish();
		}
    	}

}
