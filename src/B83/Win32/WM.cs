namespace B83.Win32
{
	/// <summary>
	/// A window message code, as MSG and CWPSTRUCT carry it: 4 bytes wide.
	/// </summary>
	public enum WM : uint
	{
	}
}
