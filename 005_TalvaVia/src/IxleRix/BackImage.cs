namespace IxleRix
{
    /// <summary>
    /// Member order fixes each name's integer value.
    /// </summary>
    public enum BackImage
    {
        GlossyGray1,
        BlackShade,
        T5BImg,
        PolarizeButton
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
        polarizedHover
    }

    public enum TheameClickImage
    {
        Tm5BClick,
        ClkBShade
    }
}
