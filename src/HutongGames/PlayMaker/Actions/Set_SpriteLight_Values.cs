/*
 * Applies one chosen setting to a GameObject that carries a SpriteRenderer and a Light. OnEnter
 * looks up both components and calls GetValues. GetValues reads any current state the chosen
 * operation needs, then calls SetValues. SetValues writes the inputs to the sprite, the light, the
 * transform or the sprite's material. The action finishes in the same frame.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(" === Garbebex ===")]
	[Tooltip("get all the values for the editor")]
	
	public class Set_SpriteLight_Values : FsmStateAction
	{
		[RequiredField]
		public FsmGameObject SpriteLightGO;

		/// <summary>
		/// Picks the single setting that one run of the action changes; the sprite and Light
		/// variants are separate entries.
		/// </summary>
		public enum Operation { Intensity, Color, Size, Rotation, Stencil, Light_Intensity, Light_Color, Light_Size, Light_Stencil, Soften};
		public Operation update_value;

		public FsmFloat intensity;
		public FsmColor color; //final color rgba
		public FsmFloat color_value_R; //color r
		public FsmFloat color_value_G; //color G
		public FsmFloat color_value_B; //color B
		public FsmFloat size;
		public FsmFloat rotation;

		public Vector3 rotationXYZ;
		public FsmFloat soften;

		/// <summary>
		/// Scratch values that GetValues stages for SetValues within one run.
		/// </summary>
		Color coloretemp;
		float coloretempR;
		float coloretempG;
		float coloretempB;
		Color coloreRGBA;
		Vector3 sizeXYZ;
	
		public Sprite stencyl;
		public Texture light_cookie;


		GameObject cachedSpriteLightGO;
		SpriteRenderer cachedComponent;
		Light cachedLightComponent;
		
		public override void Reset()
		{
		}

		public override void OnEnter()
		{

			cachedSpriteLightGO = SpriteLightGO.Value;
            		cachedComponent = cachedSpriteLightGO.GetComponent<SpriteRenderer>();
			// If the object has no Light this is null, which matters only for the Light_
			// operations.
			cachedLightComponent = cachedSpriteLightGO.GetComponent<Light>();

			GetValues();

			Finish();
		}

		public void GetValues()
		{
			switch (update_value) 
			{
				// Keeps the sprite's current colour so SetValues changes only its alpha; e.g.
				// colour (1, 0, 0, 1) with intensity 0.3 becomes (1, 0, 0, 0.3).
				case Operation.Intensity:
					color.Value = cachedComponent.color;
					coloretemp = color.Value;
					break;

				// Overwrites the intensity input with the sprite's current alpha, so the alpha is
				// kept while R, G and B come from the inputs; e.g. alpha 0.8 with inputs 1, 0.5
				// and 0 gives (1, 0.5, 0, 0.8).
				case Operation.Color:
					intensity.Value = cachedComponent.color.a;
					color.Value = cachedComponent.color;
					coloretempR = color_value_R.Value;
					coloretempG = color_value_G.Value;
					coloretempB = color_value_B.Value;
					break;
				
				case Operation.Size:
					break;

			}
			SetValues();
		}

		public void SetValues()
		{
			switch (update_value) 
			{
				case Operation.Intensity:
					coloretemp.a = intensity.Value;
					cachedComponent.color = coloretemp;
					break;

				case Operation.Color:
					coloreRGBA.a = intensity.Value;
					coloreRGBA.r = coloretempR;
					coloreRGBA.g = coloretempG;
					coloreRGBA.b = coloretempB;
					color.Value = coloreRGBA;
					cachedComponent.color = color.Value;
					break;

				case Operation.Size:
					sizeXYZ.Set(size.Value,size.Value,size.Value);
					cachedSpriteLightGO.transform.localScale = sizeXYZ;
					break;

				case Operation.Rotation:
					rotationXYZ.Set(0,0,rotation.Value);
					cachedComponent.transform.localEulerAngles = rotationXYZ;
					break;

				case Operation.Stencil:
					cachedComponent.sprite = stencyl;
					break;

				case Operation.Light_Intensity:
					// e.g. an input of 0.5 gives a light intensity of 5.
					cachedLightComponent.intensity = intensity.Value * 10;
					break;

				case Operation.Light_Color:
					// The alpha of coloreRGBA is not set here, so it keeps whatever the field last
					// held.
					coloreRGBA.r = color_value_R.Value;
					coloreRGBA.g = color_value_G.Value;
					coloreRGBA.b = color_value_B.Value;
					color.Value = coloreRGBA;
					cachedLightComponent.color = color.Value;
					break;
				
				case Operation.Light_Size:
					// e.g. a size of 3 gives a spot angle of 60 degrees.
					cachedLightComponent.spotAngle = size.Value * 20;
					break;

				case Operation.Light_Stencil:
					cachedLightComponent.cookie = light_cookie;
					break;

				case Operation.Soften:
					// Renderer.material returns this renderer's own material instance, so the
					// change affects only this sprite.
					cachedComponent.material.SetFloat("_SoftenSprite", soften.Value);
					break;

			}
		}
	}
}
