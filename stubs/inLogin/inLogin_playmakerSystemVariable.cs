// Stand-in for the inLogin login asset: a system variable of the application that
// global.applicationname names; no login needed.
using UnityEngine;

public class inLogin_playmakerSystemVariable : MonoBehaviour
{
	public string onlineVariableName;

	public string onlineVariableResult;

	public void getOnlineSystemVariable()
	{
		onlineVariableResult = SignInService.GetSystemVariable(global.applicationname, onlineVariableName);
		global.PM_VariableState = onlineVariableResult == null ? 2 : 1;
	}
}
