/*
 * Reads a named online variable as text. OnEnter clears the shared global.PM_VariableState, names
 * the variable on the inLogin_playmakerVariable component and sends getOnlineVariable. OnUpdate
 * waits for state 1 or 2 and fires the matching event.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("inLogin")]
    [Tooltip("Get Online String. NOTE: You need to be logged in before set/get variable.")]
    public class inLogin_getString : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Show the Owner Of the playmakerVariable.cs script for start the connection.")]
        public FsmOwnerDefault OwnerOfLoginMenuScript;
        public FsmString variableName;
        public FsmString resultString;
        public FsmEvent successEvent;
        public FsmEvent failEvent;
        public override void Reset()
        {
            OwnerOfLoginMenuScript = null;
            variableName = "";
            resultString = "";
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
            // Setting this to 0 stops a 1 or 2 left by another variable action from being read as
            // this request's result.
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
                // The target is looked up again here because OnEnter keeps no reference to it. The
                // result is copied through ToString without parsing, so any stored value is
                // accepted.
                resultString.Value = targetObject.GetComponent<inLogin_playmakerVariable>().onlineVariableResult.ToString();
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
