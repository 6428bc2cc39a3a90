/*
 * Three enums list named appearance choices; several later members are aliases set to an earlier
 * member, so they carry the same number and compare equal to it.
 */
namespace IxleRix
{
    public enum BackImage
    {
        GlossyGray1,
        BlackShade,
        T5BImg,
        PolarizeButton,
        /// <summary>
        /// Aliases share one value, so ToString on such a value may give either name; don't use the
        /// text to tell them apart.
        /// </summary>
        Default = GlossyGray1,
        theam3backcolor = T5BImg,
        BlackbackColor = BlackShade,
        PolarizedbackColor = PolarizeButton,
        overview = GlossyGray1
    }

    public enum HoverColor
    {
        Blue,
        Red,
        Green,
        Orange,
        Black,
        BlackShade,
        T5Img,
        polarizedHover,
        theam3HoverColor = T5Img,
        BlackHoverColor = BlackShade,
        Polarized = polarizedHover,
        Theame = Blue
    }

    public enum TheameClickImage
    {
        Tm5BClick,
        ClkBShade,
        overview = ClkBShade
    }
}
