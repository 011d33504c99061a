// Shared game constants.
public class Const {
	// degrees -> radians (PI / 180)
	public const float Deg2Rad = 0.0174532924f;
}
