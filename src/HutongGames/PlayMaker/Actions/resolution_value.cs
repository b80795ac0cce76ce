/*
 * Depending on set_resolution, either applies the width, height and fullscreen variables to the
 * player window, or reads the screen's current resolution back into width and height. Both paths
 * finish the action immediately.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("=== Garbebex ===")]
	[Tooltip("Get screen resolution of W and H values. Optionally Sets player size")]
	public class resolution_value : FsmStateAction
	{
		public bool set_resolution;

		[RequiredField]
		public FsmInt width;

		[RequiredField]
		public FsmInt height;

        [RequiredField]
        public FsmBool fullscreen;
        
        public override void OnEnter()
		{
            if (set_resolution)
            {
                SetResolution();
            }
            else
            {
                GetResolution();
            }
		}


        public void SetResolution()
        {

            Screen.SetResolution(width.Value, height.Value, fullscreen.Value);

            Finish();
        }

        public void GetResolution()
        {

            // Screen.currentResolution reports the display's mode, which can differ from the
            // player window size when the player runs in a window.
            width.Value = Screen.currentResolution.width;
            height.Value = Screen.currentResolution.height;

            Finish();
        }
    }
}
