/*
 * Writes text to a named online variable. It uses the same inLogin_playmakerVariable fields,
 * setOnlineVariable message and global.PM_VariableState polling as inLogin_setInt.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("inLogin")]
    [Tooltip("Set Online String. NOTE: You need to be logged in before set/get variable.")]
    public class inLogin_setString : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault OwnerOfLoginMenuScript;
        public FsmString variableName;
        public FsmString stringValue;
        public FsmEvent successEvent;
        public FsmEvent failEvent;
        public override void Reset()
        {
            OwnerOfLoginMenuScript = null;
            variableName = "";
            stringValue = "";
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
            global.PM_VariableState = 0;
            targetObject.GetComponent<inLogin_playmakerVariable>().onlineVariableName = variableName.Value;
            // onlineVariableValue holds text for both set actions, so a string written here can
            // later be read by inLogin_getInt, which yields 0 when the text is not a whole number.
            targetObject.GetComponent<inLogin_playmakerVariable>().onlineVariableValue = stringValue.Value.ToString();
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
