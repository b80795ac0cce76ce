/*
 * Callback that receives a native data pointer to dispose of.
 */
namespace TriLib
{
	public delegate void DataDisposalCallback(nint dataPointer);
}
