/// <summary>
/// The screen corner where OGBackdoor shows its knob.
/// </summary>
public enum BackdoorKnobPosition
{
	TopRight,
}
