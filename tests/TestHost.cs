using System;
using System.IO;
using HutongGames.PlayMaker;
using Xunit;

// The stand-ins keep Unity's static state, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestHost
{
	/// <summary>A new action whose empty PlayMaker fields hold fresh variables; each event is named after its field.</summary>
	public static T New<T>() where T : FsmStateAction, new()
	{
		T action = new T();
		foreach (var field in typeof(T).GetFields())
		{
			if (field.GetValue(action) == null && field.FieldType.Namespace == "HutongGames.PlayMaker")
			{
				field.SetValue(action, field.FieldType == typeof(FsmEvent) ? new FsmEvent(field.Name) : Activator.CreateInstance(field.FieldType));
			}
		}
		return action;
	}

	/// <summary>What run writes to standard output.</summary>
	public static string Output(Action run)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			run();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
