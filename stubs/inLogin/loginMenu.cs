// Stand-in for the inLogin login asset: the login form, which asks the sign-in service.
using UnityEngine;

public class loginMenu : MonoBehaviour
{
	public string formNick;

	public string formPassword;

	/// <summary>The account logged in through this form, null before a login.</summary>
	internal string loggedNick;

	public void loginFromPlaymaker()
	{
		global.PM_ConnectionState = SignInService.Login(formNick, formPassword);
		if (global.PM_ConnectionState == 201)
		{
			loggedNick = formNick;
		}
	}
}
