/*
 * Names the kind of value that an advanced configuration entry holds, including None.
 */
namespace TriLib
{
	public enum AssetAdvancedConfigType
	{
		None,
		Bool,
		Integer,
		Float,
		String,
		AiComponent,
		AiPrimitiveType,
		AiUVTransform,
		AiMatrix
	}
}
