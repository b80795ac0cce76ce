/*
 * Renders the camera into all six faces of the output cubemap render texture when the state is
 * entered, then finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("=== Garbebex ===")]
	[Tooltip("renders RTT cubemap con 6 facce da camera")]
	public class render_cubemap : FsmStateAction
	{
		[RequiredField]
		public Camera camera_RTT_cubemap;

		public RenderTexture output_cubemap;


		public override void OnEnter()
		{
			camera_RTT_cubemap.RenderToCubemap(output_cubemap);

			Finish();
		}

	}
}
