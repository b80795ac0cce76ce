/*
 * Callback signature that takes a window handle and a caller-supplied value and returns a bool.
 */
namespace B83.Win32
{
	public delegate bool EnumThreadDelegate(nint Hwnd, nint lParam);
}
