/*
 * Callback that returns embedded texture data for a given path.
 */
namespace TriLib
{
	public delegate EmbeddedTextureData EmbeddedTextureLoadCallback(string path);
}
