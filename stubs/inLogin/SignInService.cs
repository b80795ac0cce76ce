// Stand-in for the inLogin sign-in service. Its data is the plain text file DataFile, one entry a
// line, four fields split by spaces (the last may hold spaces):
//   account <nick> <password> verified|unverified
//   variable <nick> <name> <value>
//   system <application> <name> <value>
// Values that a set writes live in memory for the run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public static class SignInService
{
	public static string DataFile = Path.Combine(AppContext.BaseDirectory, "inLogin", "accounts.txt");

	private static readonly Dictionary<(string, string), string> written = new Dictionary<(string, string), string>();

	/// <summary>The file's entries, or null when it can't be read.</summary>
	private static List<string[]> Read()
	{
		try
		{
			return File.ReadLines(DataFile).Select(line => line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries)).Where(fields => fields.Length == 4).ToList();
		}
		catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
		{
			return null;
		}
	}

	private static string Find(string kind, string key, string name)
	{
		return Read()?.Find(fields => fields[0] == kind && fields[1] == key && fields[2] == name)?[3];
	}

	/// <summary>The code that global.PM_ConnectionState reports for this login.</summary>
	public static int Login(string nick, string password)
	{
		List<string[]> entries = Read();
		string[] account = entries?.Find(fields => fields[0] == "account" && fields[1] == nick);
		return entries == null ? 200 : account == null ? 204 : account[2] != password ? 203 : account[3] == "verified" ? 201 : 202;
	}

	/// <summary>The account's value, or null when nobody is logged in or the name was never set.</summary>
	public static string GetVariable(string nick, string name)
	{
		return nick == null ? null : written.TryGetValue((nick, name), out string value) ? value : Find("variable", nick, name);
	}

	public static bool SetVariable(string nick, string name, string value)
	{
		if (nick != null)
		{
			written[(nick, name)] = value;
		}
		return nick != null;
	}

	public static string GetSystemVariable(string application, string name)
	{
		return Find("system", application, name);
	}
}
