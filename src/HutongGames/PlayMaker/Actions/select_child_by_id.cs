/*
 * Stores in storeNextChildGO the child of ParentGO at the one-based position held in
 * saving_cycle_id, then finishes.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("=== Garbebex ===")]
    [Tooltip( "selects a child using id number" )]

	public class select_child_by_id : FsmStateAction
    {
		
		public FsmGameObject ParentGO;

		public FsmGameObject storeNextChildGO;

        	public FsmInt saving_cycle_id;

          public int child_id;


		public override void OnEnter()
		{
            		// e.g. an id of 1 selects the child at index 0.
            		child_id = saving_cycle_id.Value - 1; //IT IS ZERO BASED

			storeNextChildGO.Value = ParentGO.Value.transform.GetChild(child_id).gameObject;
			Finish();
		}
    }

}
