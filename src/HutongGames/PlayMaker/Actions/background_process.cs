/*
 * Sets on state entry whether the player keeps running after losing focus, then finishes at once.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("=== Tools ===")]
	[Tooltip("Runs the application in background")]
	public class background_process : FsmStateAction
	{

        public FsmBool toggle;
	
		public override void OnEnter()
		{
            Application.runInBackground = toggle.Value;

            Finish();
		}		
	}
}
