/*
 * Restyles a tool strip from the ToolStripImage preference, choosing one bundled background
 * picture and whether it stretches across the strip or tiles. Unlike the menu strip code it never
 * touches ForeColor. It keeps no state, so each call simply overwrites the background.
 */
using System.Windows.Forms;

namespace GaldeRia
{
    class ToolStripSettings
    {
        /// <summary>
        /// ctrl must be a ToolStrip. A MenuStrip also qualifies, since it derives from ToolStrip,
        /// but any other control makes the cast throw.
        /// </summary>
        public static void ToolstripApply(Control ctrl, PrefrenceSettings prefrenceSettings)
        {
            // A ToolStripImage value without a case leaves the existing background in place.
            switch (prefrenceSettings.ToolStripImage)
            {
                // Default, pink, DarkBlue and Blue stretch a single picture to the size of the
                // strip; the remaining styles tile theirs.
                case PrefrenceSettings.ToolStripStyle.Default:
                    {
                        ((ToolStrip)ctrl).BackgroundImage = ctsResource.GrayBack1;
                        ((ToolStrip)ctrl).BackgroundImageLayout = ImageLayout.Stretch;
                    }
                    break;
                case PrefrenceSettings.ToolStripStyle.pink:
                    {
                        ((ToolStrip)ctrl).BackgroundImage = ctsResource.PinkTS;
                        ((ToolStrip)ctrl).BackgroundImageLayout = ImageLayout.Stretch;
                    }
                    break;
                case PrefrenceSettings.ToolStripStyle.DarkBlue:
                    {
                        ((ToolStrip)ctrl).BackgroundImage = ctsResource.DBlue;
                        ((ToolStrip)ctrl).BackgroundImageLayout = ImageLayout.Stretch;
                    }
                    break;
                case PrefrenceSettings.ToolStripStyle.Blue:
                    {
                        ((ToolStrip)ctrl).BackgroundImage = ctsResource.Blue;
                        ((ToolStrip)ctrl).BackgroundImageLayout = ImageLayout.Stretch;
                    }
                    break;
                case PrefrenceSettings.ToolStripStyle.Maroon:
                    {
                        ((ToolStrip)ctrl).BackgroundImage = ctsResource.Maroon;
                        ((ToolStrip)ctrl).BackgroundImageLayout = ImageLayout.Tile;
                    }
                    break;
                // T5m is its own resource, not the T5 picture that the menu strip code uses.
                case PrefrenceSettings.ToolStripStyle.T5m:
                    {
                        ((ToolStrip)ctrl).BackgroundImage = ctsResource.T5m;
                        ((ToolStrip)ctrl).BackgroundImageLayout = ImageLayout.Tile;
                    }
                    break;
                case PrefrenceSettings.ToolStripStyle.MmBlackshade:
                    {
                        ((ToolStrip)ctrl).BackgroundImage = ctsResource.MmBlackshade;
                        ((ToolStrip)ctrl).BackgroundImageLayout = ImageLayout.Tile;
                    }
                    break;
                case PrefrenceSettings.ToolStripStyle.PolarizeT:
                    {
                        ((ToolStrip)ctrl).BackgroundImage = ctsResource.PolarizeT;
                        ((ToolStrip)ctrl).BackgroundImageLayout = ImageLayout.Tile;
                    }
                    break;
            }
        }
    }
}
