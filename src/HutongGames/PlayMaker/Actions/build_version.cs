/*
 * Copies the application's version string into a string variable on state entry, then finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("=== Tools ===")]
	[Tooltip("Gets build version")]
	public class build_version : FsmStateAction
	{
        [UIHint(UIHint.Variable)]
        [Tooltip(" ")]
        public FsmString ThisBuildVersion;
			
		public override void Reset()
		{
			// Replaces the variable with a new empty string through implicit conversion.
			ThisBuildVersion = "";
		}
	
		public override void OnEnter()
		{
            ThisBuildVersion.Value = Application.version;
			
            Finish();
		}


	}
}
