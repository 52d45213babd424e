/// <summary>
/// Scaling modes for fitting content to the screen, numbered 0 to 3.
/// </summary>
public enum ScaleformScaleMode
{
    NoScale = 0,
    ShowAll = 1,
    ExactFit = 2,
    NoBorder = 3,
}
