/*
 * Enums for SNTP packet fields: the two-bit leap indicator, the reference identifiers of time
 * sources, and the protocol versions 3 and 4.
 */
namespace GalsaVio.Components.SNTP
{
    public enum LeapIndicator
    {
        NoWarning = 0,
        LastMinute61Seconds = 1,
        LastMinute59Seconds = 2,
        Alarm = 3,
    }

    /// <summary>
    /// The members are fixed uint codes, so the enum stays uint-based and a 32-bit identifier read
    /// from a packet can be cast onto it.
    /// </summary>
    public enum ReferenceIdentifier : uint
    {
        LOCL = 1280262988u,
        PPS = 1347441408u,
        ACTS = 1094931539u,
        USNO = 1431522895u,
        PTB = 1347699200u,
        TDF = 1413760512u,
        DCF = 1145259520u,
        MSF = 1297303040u,
        WWV = 1465341440u,
        WWVB = 1465341506u,
        WWVH = 1465341512u,
        CHU = 1128813824u,
        LORC = 1280266819u,
        OMEG = 1330464071u,
        GPS = 1196446464u,
        GOES = 1195724627u,
    }

    /// <summary>
    /// Each member equals its version number, so a version field casts straight to Version3 or
    /// Version4.
    /// </summary>
    public enum VersionNumber
    {
        Version3 = 3,
        Version4 = 4,
    }
}
