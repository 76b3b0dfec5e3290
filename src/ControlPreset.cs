/// <summary>
/// The key layouts the player can choose; saved as its int under "inputconfig".
/// </summary>
public enum ControlPreset
{
	WASD = 0,
	AZERTY,
	CONTROLLER,
	LEFTY,
	CUSTOM
}
