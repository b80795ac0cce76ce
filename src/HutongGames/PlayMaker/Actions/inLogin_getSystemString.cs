/*
 * Reads a named system variable as text for the application named in applicationname. It works
 * like the other get actions, but it uses the inLogin_playmakerSystemVariable component and the
 * getOnlineSystemVariable message. The application name is written to global.applicationname
 * before the request and again on every poll.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("inLogin")]
    [Tooltip("Get Online System String.")]
    public class inLogin_getSystemString : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Show the Owner Of the playmakerSystemVariable.cs script for start the connection.")]
        public FsmOwnerDefault OwnerOfLoginMenuScript;
        public FsmString applicationname;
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
            // This is set before the target check, so it changes even when no target object is
            // found.
            global.applicationname = applicationname.Value;
            var targetObject = Fsm.GetOwnerDefaultTarget(OwnerOfLoginMenuScript);
            if (targetObject == null)
            {
                return;
            }
            global.PM_VariableState = 0;
            targetObject.GetComponent<inLogin_playmakerSystemVariable>().onlineVariableName = variableName.Value;
            targetObject.SendMessage("getOnlineSystemVariable");
        }
        public override void OnUpdate()
        {
            // This is rewritten on every frame, so a change to the FSM variable while the request
            // is pending reaches global.applicationname.
            global.applicationname = applicationname.Value;
            if (global.PM_VariableState == 1)
            {
                var targetObject = Fsm.GetOwnerDefaultTarget(OwnerOfLoginMenuScript);
                if (targetObject == null)
                {
                    return;
                }
                // State 1 is read from the shared global.PM_VariableState, so any action that sets
                // it to 1 also ends this wait.
                resultString.Value = targetObject.GetComponent<inLogin_playmakerSystemVariable>().onlineVariableResult.ToString();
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
