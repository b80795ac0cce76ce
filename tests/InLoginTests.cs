using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;
using static TestHost;

public class InLoginTests
{
	private static GameObject Owner()
	{
		var owner = new GameObject();
		owner.AddComponent<loginMenu>();
		owner.AddComponent<inLogin_playmakerVariable>();
		owner.AddComponent<inLogin_playmakerSystemVariable>();
		return owner;
	}

	private static string Login(GameObject owner, string nick, string password)
	{
		var action = New<inLogin_connect>();
		(action.username, action.password) = (nick, password);
		// Returns the name of the event that the connect action fired.
		return Fsm.Run(action, owner).Name;
	}

	private static (string name, T action) Run<T>(GameObject owner, string variable) where T : FsmStateAction, new()
	{
		var action = New<T>();
		// variableName must exist on T. The value fields are set only when T declares them,
		// because GetField returns null otherwise, so one helper serves get and set actions for
		// both strings and ints.
		typeof(T).GetField("variableName").SetValue(action, (FsmString)variable);
		typeof(T).GetField("stringValue")?.SetValue(action, (FsmString)"sunset");
		typeof(T).GetField("intValue")?.SetValue(action, (FsmInt)(-5));
		return (Fsm.Run(action, owner).Name, action);
	}

	[Theory]
	[InlineData("demo", "demo123", "successEvent")]
	[InlineData("demo", "wrong", "failEvent_password")]
	[InlineData("nobody", "demo123", "failEvent_user")]
	[InlineData("", "", "failEvent_user")]
	[InlineData("newcomer", "welcome1", "failEvent_verifica_email")]
	public void ConnectFiresTheEventOfItsResult(string nick, string password, string fired)
	{
		Assert.Equal(fired, Login(Owner(), nick, password));
	}

	[Fact]
	public void ConnectFailsWhenTheServiceCannotBeReached()
	{
		string dataFile = SignInService.DataFile;
		// A data file that does not exist stands for an unreachable service. The path is static,
		// so the finally block restores it for later tests.
		SignInService.DataFile = "missing/accounts.txt";
		try
		{
			Assert.Equal("failEvent_connessione", Login(Owner(), "demo", "demo123"));
		}
		finally
		{
			SignInService.DataFile = dataFile;
		}
	}

	[Fact]
	public void OnlineValuesSetThenGetBack()
	{
		var owner = Owner();
		Login(owner, "demo", "demo123");
		Assert.Equal("successEvent", Run<inLogin_setString>(owner, "sky").name);
		Assert.Equal("sunset", Run<inLogin_getString>(owner, "sky").action.resultString.Value);
		Assert.Equal("successEvent", Run<inLogin_setInt>(owner, "level").name);
		Assert.Equal(-5, Run<inLogin_getInt>(owner, "level").action.resultInt.Value);
		var (name, notNumber) = Run<inLogin_getInt>(owner, "motto");
		// Reading motto as an int is still expected to fire successEvent, with 0 as the result.
		Assert.Equal(("successEvent", 0), (name, notNumber.resultInt.Value));
		Assert.Equal("failEvent", Run<inLogin_getString>(owner, "never set").name);
	}

	[Fact]
	public void OnlineValuesFailBeforeALogin()
	{
		var owner = Owner();
		// No login has happened on this owner, so both the set and the get fire failEvent.
		Assert.Equal("failEvent", Run<inLogin_setString>(owner, "sky").name);
		Assert.Equal("failEvent", Run<inLogin_getInt>(owner, "motto").name);
	}

	[Fact]
	public void SystemStringComesFromTheApplicationsValues()
	{
		var action = New<inLogin_getSystemString>();
		(action.applicationname, action.variableName) = ("SkyLightEditor", "motd");
		Assert.Equal("successEvent", Fsm.Run(action, Owner()).Name);
		Assert.Equal("Welcome to the sky-light editor", action.resultString.Value);
		action.variableName = "unknown";
		Assert.Equal("failEvent", Fsm.Run(action, Owner()).Name);
	}
}
