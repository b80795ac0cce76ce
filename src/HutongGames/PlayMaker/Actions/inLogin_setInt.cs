/*
 * Writes an integer to a named online variable. OnEnter clears global.PM_VariableState, stores the
 * name and the value as text on inLogin_playmakerVariable, and sends setOnlineVariable. OnUpdate
 * fires success on state 1 or failure on state 2.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("inLogin")]
    [Tooltip("Set Online Int. NOTE: You need to be logged in before set/get variable.")]
    public class inLogin_setInt : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Show the Owner Of the playmakerVariable.cs script for start the connection.")]
        public FsmOwnerDefault OwnerOfLoginMenuScript;
        public FsmString variableName;
        public FsmInt intValue;
        public FsmEvent successEvent;
        public FsmEvent failEvent;
        public override void Reset()
        {
            OwnerOfLoginMenuScript = null;
            variableName = "";
            intValue = 0;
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
            // The 0 here keeps a result code left by another get or set action from ending this
            // request at once.
            global.PM_VariableState = 0;
            targetObject.GetComponent<inLogin_playmakerVariable>().onlineVariableName = variableName.Value;
            // The value is passed as text, so 42 becomes "42". inLogin_getInt parses it back with
            // int.TryParse.
            targetObject.GetComponent<inLogin_playmakerVariable>().onlineVariableValue = intValue.Value.ToString();
            targetObject.SendMessage("setOnlineVariable");
        }
        public override void OnUpdate()
        {
            if (global.PM_VariableState == 1)
            {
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
