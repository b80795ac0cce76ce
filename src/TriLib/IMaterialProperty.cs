/*
 * Read-only view of one material property: its name, value type, index, semantic and embedded
 * texture data.
 */
using System;

namespace TriLib
{
	public interface IMaterialProperty
	{
		string Name { get; }

		Type Type { get; }

		uint Index { get; }

		uint Semantic { get; }

		EmbeddedTextureData EmbeddedTextureData { get; }
	}
}
