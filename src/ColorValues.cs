/// <summary>
/// Picks one colour channel: red, green, blue, alpha, hue, saturation or value.
/// </summary>
public enum ColorValues
{
	R,
	G,
	B,
	A,
	Hue,
	Saturation,
	Value
}
