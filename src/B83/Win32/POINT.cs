using System;
using System.Runtime.InteropServices;

namespace B83.Win32
{
	/// <summary>
	/// Two 32-bit coordinates, so MSG keeps its 28-byte 32-bit layout.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Sequential)]
	public struct POINT
	{
		public int x;

		public int y;
	}
}
