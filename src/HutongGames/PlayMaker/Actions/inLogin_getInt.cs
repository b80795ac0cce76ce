/*
 * Reads a named online variable as an integer. OnEnter clears the shared global.PM_VariableState,
 * names the variable on the inLogin_playmakerVariable component and sends getOnlineVariable.
 * OnUpdate waits until the state becomes 1 (success) or 2 (failure), and on success parses the
 * stored result into resultInt.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("inLogin")]
    [Tooltip("Get Online Int. NOTE: You need to be logged in before set/get variable.")]
    public class inLogin_getInt : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Show the Owner Of the playmakerVariable.cs script for start the connection.")]
        public FsmOwnerDefault OwnerOfLoginMenuScript;
        public FsmString variableName;
        public FsmInt resultInt;
        public FsmEvent successEvent;
        public FsmEvent failEvent;
        public override void Reset()
        {
            OwnerOfLoginMenuScript = null;
            variableName = "";
            resultInt = 0;
            successEvent = null;
            failEvent = null;
        }
        public override void OnEnter()
        {
            var targetObject = Fsm.GetOwnerDefaultTarget(OwnerOfLoginMenuScript);
            if (targetObject == null)
            {
                return;
            }
            // Resetting to 0 clears a 1 or 2 left by an earlier get or set action, since they all
            // share this state.
            global.PM_VariableState = 0;
            targetObject.GetComponent<inLogin_playmakerVariable>().onlineVariableName = variableName.Value;
            targetObject.SendMessage("getOnlineVariable");
        }
        public override void OnUpdate()
        {
            if (global.PM_VariableState == 1)
            {
                var targetObject = Fsm.GetOwnerDefaultTarget(OwnerOfLoginMenuScript);
                if (targetObject == null)
                {
                    return;
                }
                int outputResultInt;
                // TryParse sets the output to 0 when parsing fails, and the success event still
                // fires. For example, "42" gives 42, but "4.5" or an empty result gives 0.
                int.TryParse(targetObject.GetComponent<inLogin_playmakerVariable>().onlineVariableResult.ToString(), out outputResultInt);
                resultInt.Value = outputResultInt;
                Fsm.Event(successEvent);
                return;
            }
            if (global.PM_VariableState == 2)
            {
                Fsm.Event(failEvent);
                return;
            }
        }
    }
}
