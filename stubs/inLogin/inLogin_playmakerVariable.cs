// Stand-in for the inLogin login asset: the logged-in account's online variables.
using UnityEngine;

public class inLogin_playmakerVariable : MonoBehaviour
{
	public string onlineVariableName;

	public string onlineVariableValue;

	public string onlineVariableResult;

	private string LoggedNick => gameObject.GetComponent<loginMenu>()?.loggedNick;

	public void getOnlineVariable()
	{
		onlineVariableResult = SignInService.GetVariable(LoggedNick, onlineVariableName);
		global.PM_VariableState = onlineVariableResult == null ? 2 : 1;
	}

	public void setOnlineVariable()
	{
		global.PM_VariableState = SignInService.SetVariable(LoggedNick, onlineVariableName, onlineVariableValue) ? 1 : 2;
	}
}
