/*
 * Mirrors the Win32 call-window-procedure record field by field, with sequential layout and a
 * fixed 20-byte size for native marshalling.
 */
using System;
using System.Runtime.InteropServices;

namespace B83.Win32
{
	[Serializable]
	[StructLayout(LayoutKind.Sequential, Size = 20)]
	public struct CWPSTRUCT
	{
		public nint lParam;

		public nint wParam;

		public WM message;

		public nint hwnd;
	}
}
