/*
 * Styles a status strip from the ToolStripImage value of a preferences object. One switch maps
 * each style to a resource image, an image layout and a colour. The control is cast to StatusStrip
 * inside each branch, so a control of another type throws InvalidCastException only when the style
 * matches a case.
 */
using System.Drawing;
using System.Windows.Forms;


namespace GaldeRia
{
 internal   class StatusStripSetting
    {
        /// <summary>
        /// A null prefrenceSettings throws on the switch before anything is changed. A style value
        /// with no matching case leaves the strip exactly as it was.
        /// </summary>
        public static void StatusstripApply(Control ctrl, PrefrenceSettings prefrenceSettings)
        {
            switch (prefrenceSettings.ToolStripImage)
            {
                // The first four styles stretch their image across the strip. Maroon, T5m,
                // MmBlackshade and PolarizeT tile it instead.
                case PrefrenceSettings.ToolStripStyle.Default:
                    {
                        ((StatusStrip)ctrl).BackgroundImage = ctsResource.GrayBack1;
                        ((StatusStrip)ctrl).BackgroundImageLayout = ImageLayout.Stretch;
                        ((StatusStrip)ctrl).ForeColor = prefrenceSettings.ForeColor;
                    }
                    break;
                case PrefrenceSettings.ToolStripStyle.pink:
                    {
                        ((StatusStrip)ctrl).BackgroundImage = ctsResource.PinkTS;
                        ((StatusStrip)ctrl).BackgroundImageLayout = ImageLayout.Stretch;
                        ((StatusStrip)ctrl).ForeColor = prefrenceSettings.ForeColor;
                    }
                    break;
                case PrefrenceSettings.ToolStripStyle.DarkBlue:
                    {
                        ((StatusStrip)ctrl).BackgroundImage = ctsResource.DBlue;
                        ((StatusStrip)ctrl).BackgroundImageLayout = ImageLayout.Stretch;
                        ((StatusStrip)ctrl).ForeColor = prefrenceSettings.ForeColor;
                    }
                    break;
                case PrefrenceSettings.ToolStripStyle.Blue:
                    {
                        ((StatusStrip)ctrl).BackgroundImage = ctsResource.Blue;
                        ((StatusStrip)ctrl).BackgroundImageLayout = ImageLayout.Stretch;
                        ((StatusStrip)ctrl).ForeColor = prefrenceSettings.ForeColor;
                    }
                    break;
                case PrefrenceSettings.ToolStripStyle.Maroon:
                    {
                        ((StatusStrip)ctrl).BackgroundImage = ctsResource.Maroon;
                        ((StatusStrip)ctrl).BackgroundImageLayout = ImageLayout.Tile;
                        ((StatusStrip)ctrl).ForeColor = prefrenceSettings.ForeColor;
                    }
                    break;
                case PrefrenceSettings.ToolStripStyle.T5m:
                    {
                        ((StatusStrip)ctrl).BackgroundImage = ctsResource.T5m;
                        ((StatusStrip)ctrl).BackgroundImageLayout = ImageLayout.Tile;
                        ((StatusStrip)ctrl).ForeColor = prefrenceSettings.ForeColor;
                    }
                    break;
                case PrefrenceSettings.ToolStripStyle.MmBlackshade:
                    {
                        ((StatusStrip)ctrl).BackgroundImage = ctsResource.MmBlackshade;
                        ((StatusStrip)ctrl).BackgroundImageLayout = ImageLayout.Tile;
                        ((StatusStrip)ctrl).ForeColor = prefrenceSettings.ForeColor;
                    }
                    break;
                // This branch works differently: it sets BackColor to the fixed RGB (122, 201,
                // 231) and does not set ForeColor, so the text keeps whatever colour an earlier
                // style gave it.
                case PrefrenceSettings.ToolStripStyle.PolarizeT:
                    {
                        ((StatusStrip)ctrl).BackgroundImage = ctsResource.PolarizeT;
                        ((StatusStrip)ctrl).BackgroundImageLayout = ImageLayout.Tile;
                        ((StatusStrip)ctrl).BackColor = Color.FromArgb(122, 201, 231);
                    }
                    break;
            }
        }
    }
}
