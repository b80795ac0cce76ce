/*
 * Mirrors the Win32 message record field by field, with sequential layout and a fixed 28-byte size
 * for native marshalling.
 */
using System;
using System.Runtime.InteropServices;

namespace B83.Win32
{
	[StructLayout(LayoutKind.Sequential, Size = 28)]
	[Serializable]
	public struct MSG
	{
		public nint hwnd;

		public WM message;

		public nint wParam;

		public nint lParam;

		public uint time;

		public POINT pt;
	}
}
