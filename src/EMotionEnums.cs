/// <summary>
/// Option enums for end points, orientation and wrapping, each numbered from zero.
/// </summary>
public enum eEndPointsMode
{
    AUTO = 0,
    AUTOCLOSED = 1,
    EXPLICIT = 2,
}

public enum eOrientationMode
{
    NODE = 0,
    TANGENT = 1,
}

public enum eWrapMode
{
    ONCE = 0,
    LOOP = 1,
}
