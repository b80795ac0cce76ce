/*
 * Runs a login attempt from a PlayMaker state. OnEnter passes the username and password to the
 * loginMenu component on the chosen object and sends it the loginFromPlaymaker message. OnUpdate
 * then checks the shared global.PM_ConnectionState each frame and fires the event that matches the
 * result code written there.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("inLogin")]
    [Tooltip("Login with a username and password.")]
    public class inLogin_connect : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault OwnerOfLoginMenuScript;
        public FsmString username;
        public FsmString password;
        public FsmEvent successEvent;
        public FsmEvent failEvent_connessione;
        public FsmEvent failEvent_verifica_email;
        public FsmEvent failEvent_password;
        public FsmEvent failEvent_user;
        public FsmEvent failEvent_unspecified;
        public override void Reset()
        {
            OwnerOfLoginMenuScript = null;
            username = "";
            password = "";
            successEvent = null;
            failEvent_connessione = null;
            failEvent_verifica_email = null;
            failEvent_password = null;
            failEvent_user = null;
            failEvent_unspecified = null;
        }
        public override void OnEnter()
        {
            var targetObject = Fsm.GetOwnerDefaultTarget(OwnerOfLoginMenuScript);
            if (targetObject == null)
            {
                return;
            }
            // 201000 matches none of the codes checked in OnUpdate, so overwriting the state here
            // stops a result left over from an earlier attempt from firing an event at once.
            global.PM_ConnectionState = 201000;
            // SendMessage runs synchronously, so both fields are set before loginFromPlaymaker
            // runs on that object.
            targetObject.GetComponent<loginMenu>().formNick = username.Value;
            targetObject.GetComponent<loginMenu>().formPassword = password.Value;
            targetObject.SendMessage("loginFromPlaymaker");
        }
        /// <summary>
        /// Code 201 fires success; 200, 202, 203 and 204 fire their own fail events; 20666 fires
        /// the unspecified one. Any other value, including 201000, keeps the state waiting, because
        /// the action never calls Finish.
        /// </summary>
        public override void OnUpdate()
        {
            if (global.PM_ConnectionState == 201)
            {
                Fsm.Event(successEvent);
                return;
            }
            if (global.PM_ConnectionState == 200)
            {
                Fsm.Event(failEvent_connessione);
                return;
            }
            if (global.PM_ConnectionState == 202)
            {
                Fsm.Event(failEvent_verifica_email);
                return;
            }
            if (global.PM_ConnectionState == 203)
            {
                Fsm.Event(failEvent_password);
                return;
            }
            if (global.PM_ConnectionState == 204)
            {
                Fsm.Event(failEvent_user);
                return;
            }
            if (global.PM_ConnectionState == 20666)
            {
                Fsm.Event(failEvent_unspecified);
                return;
            }
        }
    }
}
