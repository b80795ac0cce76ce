/*
 * Bit flags for the parts of a UV transform, which can be combined in one value; scaling is the
 * lowest bit.
 */
using System;

namespace TriLib
{
	[Flags]
	public enum AiUVTransform
	{
		Rotation = 2,
		Scaling = 1,
		Translation = 4
	}
}
