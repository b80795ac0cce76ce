// Stand-in for the inLogin login asset: the result codes that the PlayMaker actions wait for.
public static class global
{
	/// <summary>201 logged in; 200 service unreachable, 202 e-mail not verified, 203 wrong password, 204 unknown nick.</summary>
	public static int PM_ConnectionState;

	/// <summary>1 when a get or set succeeded, 2 when it failed.</summary>
	public static int PM_VariableState;

	public static string applicationname;
}
