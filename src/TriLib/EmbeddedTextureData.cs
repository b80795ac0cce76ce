namespace TriLib
{
	/// <summary>
	/// Texture data that the texture callbacks and IMaterialProperty hand back.
	/// </summary>
	public class EmbeddedTextureData
	{
	}
}
