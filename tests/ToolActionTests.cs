/*
 * Unit checks for the smaller PlayMaker actions: colour conversion, string parsing, time and
 * slider mapping, sky-light animation, save and parameters, sprite lights, UI sliders, child
 * selection, resolution, application helpers and VR mode. Each action is built with New so its
 * PlayMaker fields exist, then given inputs, run once and read back. Several tests walk fields by
 * reflection, so adding or renaming a field of the compared kind changes what they check. Some
 * tests change static state, such as the culture, Application.runInBackground or XRSettings, and
 * either restore it or set it first.
 */
using System;
using System.Globalization;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.XR;
using Xunit;
using static TestHost;

public class ToolActionTests
{
	/// <summary>
	/// The fired event is discarded; only the action's fields are checked.
	/// </summary>
	private static void Run(FsmStateAction action) => Fsm.Run(action, new GameObject());

	[Fact]
	public void ColorConversionsGivesHsvAndHex()
	{
		var action = New<Color_Conversions>();
		action.colore_input = new Color(0.2f, 0.4f, 0.6f);
		Run(action);
		// For (0.2, 0.4, 0.6): V = max = 0.6 and S = (0.6 − 0.2)/0.6 ≈ 0.667. Blue is largest, so
		// H = (4 + (0.2 − 0.4)/0.4)/6 ≈ 0.583.
		Assert.Equal(0.583f, action.colore_output_H.Value, 3);
		Assert.Equal(0.667f, action.colore_output_S.Value, 3);
		Assert.Equal(0.6f, action.colore_output_V.Value, 3);
		// Hex digits: 0.2×255 = 51 = 33, 0.4×255 = 102 = 66, 0.6×255 = 153 = 99.
		Assert.Equal("336699", action.colore_output_HEX.Value);
	}

	[Fact]
	public void ColorTemperatureIsWarmWhenLowAndBlueWhenHigh()
	{
		var action = New<Color_Temperature>();
		action.input_temperature = 1500f;
		Run(action);
		// Only the ordering of the channels is checked, not exact values.
		Assert.True(action.output_colore_R.Value > action.output_colore_G.Value && action.output_colore_G.Value > action.output_colore_B.Value);
		action.input_temperature = 15000f;
		Run(action);
		Assert.True(action.output_colore_B.Value > action.output_colore_R.Value);
	}

	[Theory]
	[InlineData("true", false, true)]
	[InlineData("True", false, true)]
	[InlineData("false", true, false)]
	[InlineData("False", true, false)]
	[InlineData("TRUE", false, false)]
	[InlineData("yes", true, true)]
	public void StringToBoolKnowsOnlyFourSpellings(string text, bool before, bool after)
	{
		var action = New<StringToBool>();
		action.input_string = text;
		action.output_bool = before;
		Run(action);
		Assert.Equal(after, action.output_bool.Value);
	}

	[Fact]
	public void StringToFloatParses()
	{
		var action = New<StringToFloat>();
		action.InputStringNumber = "2.5";
		Run(action);
		Assert.Equal(2.5f, action.OutputFloatNumber.Value);
	}

	[Theory]
	[InlineData("2.5", 2.5f)]
	[InlineData("0,5", 0.5f)]
	[InlineData("", 7f)]
	public void StringToFloatReadsADotOnACommaMachineAndFinishesOnBadText(string text, float result)
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("it-IT");
		try
		{
			var action = New<StringToFloat>();
			(action.InputStringNumber, action.OutputFloatNumber) = (text, 7f);
			Run(action);
			Assert.True(action.Finished);
			Assert.Equal(result, action.OutputFloatNumber.Value);
		}
		finally
		{
			// The culture is process state, so it is put back even when an assert fails.
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void TimeOperationsConvertsBothWays()
	{
		var action = New<TimeOperations>();
		action.SliderPercentage = new GameObject().AddComponent<Slider>();
		action.SliderPercentage.value = 0.5f;
		Run(action);
		// With the operation left at its default, half of the slider's range maps to 12:00:00.
		Assert.Equal((12, 0, 0), (action.hours.Value, action.minutes.Value, action.seconds.Value));

		action.TimeOperation = TimeOperations.Operation.TimeToPercentage;
		action.SliderPercentage.value = 0f;
		Run(action);
		Assert.Equal(0.5f, action.SliderPercentage.value, 4);
		action.hours = 21;
		// Minutes and seconds are still 0 from the first run, and 21 hours is expected to give the
		// slider value 1.
		Run(action);
		Assert.Equal(1f, action.SliderPercentage.value);
	}

	[Fact]
	public void SkyLightAnimationLerpsEachValueAlongTheTimeline()
	{
		var action = New<SkyLight_Animation>();
		action.Timeline_Slider = new GameObject().AddComponent<Slider>();
		action.Timeline_Slider.maxValue = 100f;
		action.Timeline_Slider.value = 25f;
		// Every MIN_ field is expected to have MAX_ and CURRENT_ partners with the same suffix.
		var names = typeof(SkyLight_Animation).GetFields().Where(f => f.Name.StartsWith("MIN_")).Select(f => f.Name.Substring(4)).ToList();
		for (int i = 0; i < names.Count; i++)
		{
			Field(action, "MIN_" + names[i]).Value = i;
			// MIN = i and MAX = i + 4(i + 1). The slider at 25 of 100 is a quarter of the way, so
			// CURRENT = i + (i + 1); for example, i = 2 gives 2 + 0.25×12 = 5.
			Field(action, "MAX_" + names[i]).Value = i + 4 * (i + 1);
		}
		Run(action);
		// The count check fails whenever a MIN_ field is added or removed, so the number here must
		// change with it.
		Assert.Equal(14, names.Count);
		for (int i = 0; i < names.Count; i++)
		{
			Assert.Equal(i + i + 1, Field(action, "CURRENT_" + names[i]).Value);
		}
	}

	/// <summary>
	/// Throws if the named field is missing or is not an FsmFloat.
	/// </summary>
	private static FsmFloat Field(object action, string name) => (FsmFloat)action.GetType().GetField(name).GetValue(action);

	[Fact]
	public void SkyLightAnimatorValuesSaveAndLoadBack()
	{
		var save = New<SkyLight_Animation_LoadSave>();
		var floats = typeof(SkyLight_Animation_LoadSave).GetFields().Where(f => f.FieldType == typeof(FsmFloat)).ToList();
		for (int i = 0; i < floats.Count; i++)
		{
			// Each float gets a different value, so two fields swapped on load would show up.
			Field(save, floats[i].Name).Value = i + 0.25f;
		}
		Run(save);
		Assert.StartsWith(Application.version + "+", save.SkyLightAnimatorSaveStringMIN.Value);
		Assert.StartsWith(Application.version + "+", save.SkyLightAnimatorSaveStringMAX.Value);

		var load = New<SkyLight_Animation_LoadSave>();
		// The load action is new, so only the two saved strings carry the values.
		load.TimeOperation = SkyLight_Animation_LoadSave.Operation.LoadAnimatorValues;
		load.SkyLightAnimatorSaveStringMIN = save.SkyLightAnimatorSaveStringMIN.Value;
		load.SkyLightAnimatorSaveStringMAX = save.SkyLightAnimatorSaveStringMAX.Value;
		Run(load);
		Assert.True(load.Finished);
		Assert.Equal(28, floats.Count);
		Assert.All(floats, f => Assert.Equal(Field(save, f.Name).Value, Field(load, f.Name).Value));
	}

	[Fact]
	public void SkyLightParametersDerivesValuesLabelsMaterialAndEmitter()
	{
		var action = New<SkyLight_Parameters>();
		(action.sun_intensity, action.sun_day_percentage, action.atmosphere_reyleigh, action.atmosphere_g) = (50f, 0.5f, 10f, 0.5f);
		(action.atmosphere_mie, action.atmosphere_turbidity, action.clouds_density, action.clouds_fragments) = (40f, 0.25f, 1f, 5f);
		(action.clouds_quality, action.clouds_detail, action.clouds_brightness, action.clouds_scattering) = (30f, 20f, 2f, 0.5f);
		(action.clouds_posx, action.clouds_posy) = (0.25f, 0.5f);
		action.particle_clouds_material = new Material();
		action.particle_clouds_emitter = new GameObject();
		var emitter = action.particle_clouds_emitter.Value.AddComponent<ParticleSystem>();
		Run(action);

		Assert.Equal((126f, 60f, 250f, 500f), (action.sun_disk_intensity.Value, action.sun_disk_scale.Value, action.atmosphere_volume_light.Value, action.clouds_volume_attenuation.Value));
		Assert.Equal((12, 0, 0), (action.sun_day_time_hours.Value, action.sun_day_time_minutes.Value, action.sun_day_time_seconds.Value));
		// Labels are compared in the order reflection returns the FsmString fields, so adding or
		// reordering such a field changes the expected list.
		Assert.Equal(new[] {
			"sun intensity: 50 %", "time of day (24H): 12:0:0", "light scattering: 50 %", "aerial perspective: 50 %",
			"humidity: 40 %", "air quality: 25 %", "clouds density: 40 %", "clouds fragments: 25 %", "clouds quality: 10 %",
			"clouds detail: 40 %", "clouds brightness: 40 %", "clouds scattering: 50 %",
			"clouds shift (left/right): 90°", "clouds shift (forward/backward): 180°" },
			typeof(SkyLight_Parameters).GetFields().Where(f => f.FieldType == typeof(FsmString)).Select(f => ((FsmString)f.GetValue(action)).Value));
		Material material = action.particle_clouds_material.Value;
		// Brightness, density and detail are the clouds_brightness, clouds_density and
		// clouds_detail inputs unchanged.
		Assert.Equal((2f, 1f, 20f), (material.GetFloat("_ParticleCloudsBrightness"), material.GetFloat("_ParticleCloudsDensity"), material.GetFloat("_ParticleCloudsDetail")));
		Assert.Equal(0.5f, emitter.startSize);
	}

	[Theory]
	[InlineData(1, 1, 270, 256)]
	[InlineData(1, -1, 270, 256)]
	[InlineData(-1, 1, 270, -256)]
	[InlineData(-1, -1, 0, -512)]
	public void SphericalPositionGivesTheClickOfItsSector(float x, float z, float rotationY, float clickX)
	{
		var action = New<spherical_screen_coordinates>();
		(action.light_projection_x, action.light_projection_z, action.light_rotation_y) = (x, z, rotationY);
		(action.light_projection_y, action.light_rotation_x) = (z, z > 0 ? 30f : 350f);
		Run(action);
		Assert.Equal(clickX, action.click_x.Value, 1);
		// Click y depends only on the sign of z, checked to one decimal place.
		Assert.Equal(z > 0 ? 85.3f : -28.4f, action.click_y.Value, 1);
	}

	[Fact]
	public void SpriteLightValuesApplyEveryOperation()
	{
		var sprite = new GameObject();
		var renderer = sprite.AddComponent<SpriteRenderer>();
		var light = sprite.AddComponent<Light>();
		var shared = new Material();
		renderer.sharedMaterial = shared;
		renderer.color = new Color(0.1f, 0.2f, 0.3f, 1f);
		var action = New<Set_SpriteLight_Values>();
		action.SpriteLightGO = sprite;
		(action.intensity, action.size, action.rotation, action.soften) = (0.5f, 3f, 45f, 0.3f);
		(action.color_value_R, action.color_value_G, action.color_value_B) = (0.7f, 0.8f, 0.9f);
		(action.stencyl, action.light_cookie) = (new Sprite(), new RenderTexture(1, 1, 0));

		// Every operation runs in enum order on the same action, so later ones see the effects of
		// earlier ones.
		foreach (Set_SpriteLight_Values.Operation operation in Enum.GetValues<Set_SpriteLight_Values.Operation>())
		{
			action.update_value = operation;
			Run(action);
			if (operation == Set_SpriteLight_Values.Operation.Intensity)
			{
				// Intensity is expected to change only the renderer colour's alpha, keeping its
				// RGB at that point.
				Assert.Equal(new Color(0.1f, 0.2f, 0.3f, 0.5f), renderer.color);
			}
		}
		// Once the colour operation has also run, RGB comes from the colour values and alpha stays
		// at 0.5.
		Assert.Equal(new Color(0.7f, 0.8f, 0.9f, 0.5f), renderer.color);
		Assert.Equal(new Vector3(3, 3, 3), sprite.transform.localScale);
		Assert.Equal(new Vector3(0, 0, 45), sprite.transform.localEulerAngles);
		Assert.Same(action.stencyl, renderer.sprite);
		Assert.Equal(5f, light.intensity);
		Assert.Equal((0.7f, 0.8f, 0.9f), (light.color.r, light.color.g, light.color.b));
		Assert.Equal(60f, light.spotAngle);
		Assert.Same(action.light_cookie, light.cookie);
		Assert.Equal(0.3f, renderer.material.GetFloat("_SoftenSprite"));
		// Soften must go to the renderer's own material and leave the shared material at 0.
		Assert.Equal(0f, shared.GetFloat("_SoftenSprite"));
	}

	[Fact]
	public void SetSlidersSetsAllSevenClamped()
	{
		var action = New<Set_Sliders>();
		var names = new[] { "Intensity", "Size", "Rotation", "Soften", "ColorR", "ColorG", "ColorB" };
		// The two arrays pair by index: a slider field is names[i] + "GO", and its value field is
		// values[i].
		var values = new[] { "intensity", "size", "rotation", "soften", "color_R", "color_G", "color_B" };
		for (int i = 0; i < names.Length; i++)
		{
			var slider = new GameObject();
			slider.AddComponent<Slider>().maxValue = 10f;
			typeof(Set_Sliders).GetField(names[i] + "GO").SetValue(action, (FsmGameObject)slider);
			// Intensity is 50, above the maximum of 10, so it must be clamped to 10; the others, 1
			// to 6, are within range.
			Field(action, values[i]).Value = i == 0 ? 50f : i;
		}
		Run(action);
		for (int i = 0; i < names.Length; i++)
		{
			var slider = ((FsmGameObject)typeof(Set_Sliders).GetField(names[i] + "GO").GetValue(action)).Value.GetComponent<Slider>();
			Assert.Equal(i == 0 ? 10f : i, slider.value);
		}
	}

	[Fact]
	public void SelectChildByIdCountsFromOne()
	{
		var parent = new GameObject();
		var children = Enumerable.Range(0, 3).Select(_ => new GameObject()).ToList();
		children.ForEach(c => c.transform.SetParent(parent.transform));
		var action = New<select_child_by_id>();
		action.ParentGO = parent;
		action.saving_cycle_id = 2;
		Run(action);
		// An id of 2 selects the second child, index 1.
		Assert.Same(children[1], action.storeNextChildGO.Value);
		action.saving_cycle_id = 0;
		// Id 0 falls below the first child and must throw an ArgumentException or a subtype.
		Assert.ThrowsAny<ArgumentException>(() => Run(action));
	}

	[Fact]
	public void ResolutionSetThenGetGivesTheSizeSet()
	{
		var action = New<resolution_value>();
		(action.set_resolution, action.width, action.height) = (true, 1280, 720);
		Run(action);
		(action.set_resolution, action.width, action.height) = (false, 0, 0);
		Run(action);
		Assert.Equal((1280, 720), (action.width.Value, action.height.Value));
	}

	[Fact]
	public void ApplicationToolsReachTheApplication()
	{
		var version = New<build_version>();
		Run(version);
		Assert.Equal("1.0.0", version.ThisBuildVersion.Value);

		var background = New<background_process>();
		// Using the opposite of the current setting makes a change visible whichever way it
		// starts.
		background.toggle = !Application.runInBackground;
		Run(background);
		Assert.Equal(background.toggle.Value, Application.runInBackground);

		var url = New<ApplicationOpenUrl>();
		url.url = "https://example.org/sky";
		// The test expects the URL to appear on standard output when the action runs.
		Assert.Contains("https://example.org/sky", Output(() => Run(url)));

		var clipboard = New<Write_Clipboard>();
		clipboard.text = "copied text";
		Run(clipboard);
		Assert.Equal("copied text", GUIUtility.systemCopyBuffer);
	}

	[Theory]
	[InlineData(VrMode_Action.VrMode.None, "None", false)]
	[InlineData(VrMode_Action.VrMode.Oculus, "Oculus", true)]
	[InlineData(VrMode_Action.VrMode.OpenVr, "OpenVr", true)]
	public void VrModeLoadsAtOnceAndEnablesNextFrame(VrMode_Action.VrMode mode, string device, bool enabled)
	{
		// Starting from the opposite state shows that the device name changes at once, while the
		// enabled flag waits one frame.
		XRSettings.enabled = !enabled;
		Run(new VrMode_Action { vrmode = mode });
		Assert.Equal(device, XRSettings.loadedDeviceName);
		Assert.Equal(!enabled, XRSettings.enabled);
		PlayerLoop.RunFrame();
		Assert.Equal(enabled, XRSettings.enabled);
	}
}
