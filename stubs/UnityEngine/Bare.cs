// Stand-in for Unity's engine: types that only appear in signatures here.
namespace UnityEngine
{
	public class Mesh : Object
	{
	}

	public class AnimationClip : Object
	{
	}

	public class Avatar : Object
	{
	}

	public class Animator : Behaviour
	{
	}

	public static class Random
	{
	}
}
