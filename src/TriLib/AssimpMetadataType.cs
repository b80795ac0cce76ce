/*
 * Tags the value type of a metadata entry, from bool up to 3D vector.
 */
namespace TriLib
{
	public enum AssimpMetadataType
	{
		AI_BOOL,
		AI_INT32,
		AI_UINT64,
		AI_FLOAT,
		AI_DOUBLE,
		AI_AISTRING,
		AI_AIVECTOR3D
	}
}
