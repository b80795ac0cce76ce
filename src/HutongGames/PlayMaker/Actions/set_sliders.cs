/*
 * Pushes seven float values into seven UI Slider components, each on its own GameObject, so the
 * sliders show values held in FSM variables. Each block resolves its GameObject, fetches the
 * Slider and assigns the value. The blocks share no state, and the action finishes in the same
 * frame.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using UnityEngine.UI;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(" === Garbebex ===")]
	[Tooltip("set the values of the UI sliders since they can not be reached by a prefab.")]
	
	public class Set_Sliders : FsmStateAction
	{
		/// <summary>
		/// Each required GameObject pairs with the float declared just below it.
		/// </summary>
		[RequiredField]
		public FsmGameObject IntensityGO;
		public FsmFloat intensity;

		[RequiredField]
		public FsmGameObject SizeGO;
		public FsmFloat size;

		[RequiredField]
		public FsmGameObject RotationGO;
		public FsmFloat rotation;

		[RequiredField]
		public FsmGameObject SoftenGO;
		public FsmFloat soften;

		[RequiredField]
		public FsmGameObject ColorRGO;
		public FsmFloat color_R;

		[RequiredField]
		public FsmGameObject ColorGGO;
		public FsmFloat color_G;

		[RequiredField]
		public FsmGameObject ColorBGO;
		public FsmFloat color_B;

		/// <summary>
		/// Written on each OnEnter; within this class nothing else reads them.
		/// </summary>
		GameObject cachedIntensityGO;
		Slider cachedIntensityComponent;

		GameObject cachedSizeGO;
		Slider cachedSizeComponent;

		GameObject cachedRotationGO;
		Slider cachedRotationComponent;

		GameObject cachedSoftenGO;
		Slider cachedSoftenComponent;

		GameObject cachedColorRGO;
		Slider cachedColorRComponent;

		GameObject cachedColorGGO;
		Slider cachedColorGComponent;

		GameObject cachedColorBGO;
		Slider cachedColorBComponent;
		
		public override void Reset()
		{
		}

		public override void OnEnter()
		{

			cachedIntensityGO = IntensityGO.Value;
            		// If the GameObject has no Slider, GetComponent gives null and the assignment
            		// below throws.
            		cachedIntensityComponent = cachedIntensityGO.GetComponent<Slider>();
			// Slider.value clamps to the slider's range and raises onValueChanged when the value
			// changes; e.g. 150 on a 0 to 100 slider becomes 100.
			cachedIntensityComponent.value = intensity.Value;

			cachedColorRGO = ColorRGO.Value;
            		cachedColorRComponent = cachedColorRGO.GetComponent<Slider>();
			cachedColorRComponent.value = color_R.Value;

			cachedColorGGO = ColorGGO.Value;
            		cachedColorGComponent = cachedColorGGO.GetComponent<Slider>();
			cachedColorGComponent.value = color_G.Value;

			cachedColorBGO = ColorBGO.Value;
            		cachedColorBComponent = cachedColorBGO.GetComponent<Slider>();
			cachedColorBComponent.value = color_B.Value;

			cachedSizeGO = SizeGO.Value;
            		cachedSizeComponent = cachedSizeGO.GetComponent<Slider>();
			cachedSizeComponent.value = size.Value;

			cachedRotationGO = RotationGO.Value;
            		cachedRotationComponent = cachedRotationGO.GetComponent<Slider>();
			cachedRotationComponent.value = rotation.Value;

			cachedSoftenGO = SoftenGO.Value;
            		cachedSoftenComponent = cachedSoftenGO.GetComponent<Slider>();
			cachedSoftenComponent.value = soften.Value;

			Finish();
		}


		


	}
}
