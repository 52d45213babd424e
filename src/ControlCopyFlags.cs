/// <summary>
/// Combinable bit flags for copying controls; All sets every one of the low 16 bits.
/// </summary>
public enum ControlCopyFlags : int
{
    Appearance = 1,
    Sound = 2,
    Text = 4,
    Data = 8,
    State = 0x10,
    Transitions = 0x20,
    Invocation = 0x40,
    Settings = 0x80,
    All = 65535
}
