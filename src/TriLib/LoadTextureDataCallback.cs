/*
 * Callback that returns texture data for a path, given a path and a base path.
 */
namespace TriLib
{
	public delegate EmbeddedTextureData LoadTextureDataCallback(string path, string basePath);
}
