using System;
using System.Diagnostics.CodeAnalysis;

namespace Zenmetor.Burstly
{
    /// <summary>
    /// Defines where the ad will align to on the screen
    /// </summary>
    [Flags]
    public enum BannerAlignment
    {
        Bottom = 1,
        Top = 2,
        Left = 4,
        Right = 8,
        /// <summary>
        /// Center is 15 (1 + 2 + 4 + 8), so a HasFlag test for any single side is true for Center.
        /// </summary>
        Center = 15,
        /// <summary>
        /// Each corner joins one vertical and one horizontal bit: TopLeft 6, TopRight 10,
        /// BottomLeft 5, BottomRight 9.
        /// </summary>
        TopLeft = Left | Top,
        TopRight = Top | Right,
        BottomLeft = Bottom | Left,
        BottomRight = Bottom | Right,
    }
}
