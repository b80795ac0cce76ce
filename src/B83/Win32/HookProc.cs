/*
 * Signature for a Windows hook callback whose lParam is marshalled in only, as a reference to an
 * MSG.
 */
using System.Runtime.InteropServices;

namespace B83.Win32
{
	public delegate nint HookProc(int code, nint wParam, [In] ref MSG lParam);
}
