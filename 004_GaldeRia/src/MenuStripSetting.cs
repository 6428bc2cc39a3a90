/*
 * Restyles a menu strip from the saved preference settings. The MenuImage choice picks one bundled
 * background picture and decides whether it stretches or tiles. Only the Default, T5, MmBlackshade
 * and Polarize choices also copy the preference fore colour; the other choices leave the text
 * colour as it was. The method keeps no state, so it can be called again whenever the preferences
 * change.
 */
using System.Windows.Forms;
namespace GaldeRia
{
    class MenuStripSetting
    {
        /// <summary>
        /// ctrl must be a MenuStrip, because every case casts it and any other control makes the
        /// cast throw InvalidCastException.
        /// </summary>
        public static void MenustripApply(Control ctrl, PrefrenceSettings prefrenceSettings)
        {
            // A MenuImage value with no case here passes through the switch untouched, so the
            // strip keeps whatever picture and layout it had before.
            switch (prefrenceSettings.MenuImage)
            {
                case PrefrenceSettings.MenuStyle.Default:
                    {
                        ((MenuStrip)ctrl).BackgroundImage = ctsResource.GlossyGray1;
                        ((MenuStrip)ctrl).BackgroundImageLayout = ImageLayout.Stretch;
                        ((MenuStrip)ctrl).ForeColor = prefrenceSettings.ForeColor;
                    }
                    break;
                // Pink1, DarkBlue, Blue and Maroon set only the picture and layout. ForeColor
                // stays at its previous value, for example a colour left by an earlier Default
                // apply.
                case PrefrenceSettings.MenuStyle.pink1:
                    {
                        ((MenuStrip)ctrl).BackgroundImage = ctsResource.Pink1;
                        ((MenuStrip)ctrl).BackgroundImageLayout = ImageLayout.Tile;
                    }
                    break;
                case PrefrenceSettings.MenuStyle.DarkBlue:
                    {
                        ((MenuStrip)ctrl).BackgroundImage = ctsResource.DBlue;
                        ((MenuStrip)ctrl).BackgroundImageLayout = ImageLayout.Stretch;
                    }
                    break;
                case PrefrenceSettings.MenuStyle.Blue:
                    {
                        ((MenuStrip)ctrl).BackgroundImage = ctsResource.Blue;
                        ((MenuStrip)ctrl).BackgroundImageLayout = ImageLayout.Stretch;
                    }
                    break;
                case PrefrenceSettings.MenuStyle.Maroon:
                    {
                        ((MenuStrip)ctrl).BackgroundImage = ctsResource.Maroon;
                        ((MenuStrip)ctrl).BackgroundImageLayout = ImageLayout.Tile;
                    }
                    break;
                case PrefrenceSettings.MenuStyle.T5:
                    {
                        ((MenuStrip)ctrl).BackgroundImage = ctsResource.T5;
                        ((MenuStrip)ctrl).BackgroundImageLayout = ImageLayout.Tile;
                        ((MenuStrip)ctrl).ForeColor = prefrenceSettings.ForeColor;
                    }
                    break;
                case PrefrenceSettings.MenuStyle.MmBlackshade:
                    {
                        ((MenuStrip)ctrl).BackgroundImage = ctsResource.MmBlackshade;
                        ((MenuStrip)ctrl).ForeColor = prefrenceSettings.ForeColor;
                        ((MenuStrip)ctrl).BackgroundImageLayout = ImageLayout.Tile;
                    }
                    break;
                // The Polarize choice uses the PolarizeT picture, the same resource the tool strip
                // code uses for its PolarizeT style.
                case PrefrenceSettings.MenuStyle.Polarize:
                    {
                        ((MenuStrip)ctrl).BackgroundImage = ctsResource.PolarizeT;
                        ((MenuStrip)ctrl).ForeColor = prefrenceSettings.ForeColor;
                        ((MenuStrip)ctrl).BackgroundImageLayout = ImageLayout.Tile;
                    }
                    break;
            }
        }
    }
}
