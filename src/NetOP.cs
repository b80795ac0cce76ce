/// <summary>
/// Integer codes for network operations, where zero means no operation.
/// </summary>
public static class NetOP
{
	public const int None = 0;

	public const int MobilePosition = 1;
}
