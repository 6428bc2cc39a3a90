/*
 * Supplies a Button whose tiled background image is swapped from embedded resources as the pointer
 * enters, leaves or presses it. ButtonImage picks the resting and pressed images, and
 * MouseHoverColor picks the hover image. The constructor wires the mouse and enabled handlers,
 * OnCreateControl sets the first resting image and tiling, and ResetButtonImage replays the enter
 * and leave handlers. Setting a property only stores it, so the image changes at the next mouse
 * event or reset.
 */
using System;
using System.Windows.Forms;
using TalvaVia.Properties;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace IxleRix
{
     public class IxleRix: Button
    {
        #region Declaration

        private HoverColor _MouseHoverColor = HoverColor.Blue;
        private BackImage _ButtonImage = BackImage.GlossyGray1;
        private TheameClickImage _ButtonTheamClickImage = TheameClickImage.Tm5BClick;
        #endregion      

        #region "Display designer code"

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // IxleRix
            // 
            this.SuspendLayout();
            
            this.BackgroundImage = Resources.GlossyGray1;
            // 
            // IxleRix
            // 
            this.ResumeLayout(false);
        }

        #endregion
        #endregion

        public IxleRix()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            MouseEnter += new EventHandler(IxleRix_MouseEnter);
            MouseLeave += new EventHandler(IxleRix_MouseLeave);
            // MouseUp is not wired, so the pressed image set on MouseDown stays until the pointer
            // leaves or ResetButtonImage runs.
            MouseDown += new MouseEventHandler(IxleRix_MouseDown);
            EnabledChanged += new EventHandler(IxleRix_EnabledChanged);            
        }

        private void IxleRix_EnabledChanged(object sender, EventArgs e)
        {
            // Disabled buttons get a red back color and enabled ones return to Transparent; the
            // background image is left as it is.
            if (!Enabled)
            {
                BackColor = System.Drawing.Color.Red;
            }
            else
            {
                BackColor = System.Drawing.Color.Transparent;
            }
        }

        void IxleRix_MouseDown(object sender, MouseEventArgs e)
        {
            // Only BlackShade, T5BImg and PolarizeButton have a pressed image; for any other
            // ButtonImage the hover image stays.
            if (_ButtonImage == BackImage.BlackShade)
            {
                BackgroundImage = Resources.ClkBShade;
            }
            if (_ButtonImage == BackImage.T5BImg)
            {
                BackgroundImage = Resources.Tm5BClick;
            }
            if (_ButtonImage == BackImage.PolarizeButton)
            {
                BackgroundImage = Resources.PolarizedClick;
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // This runs when the control is first created, later than the constructor, so the
            // resting image follows the ButtonImage value at that point rather than the
            // GlossyGray1 that InitializeComponent loads.
            if (_ButtonImage == BackImage.GlossyGray1)
            {
                BackgroundImage = Resources.GlossyGray1;
            }
            else if (_ButtonImage == BackImage.BlackShade)
            {
                BackgroundImage = Resources.Blackshade;
            }
            else if (_ButtonImage == BackImage.T5BImg)
            {
                BackgroundImage = Resources.T5BImg;
            }
            else if (_ButtonImage == BackImage.PolarizeButton)
            {
                BackgroundImage = Resources.polarized_button;
            }
            BackgroundImageLayout = ImageLayout.Tile; 
        }

        public void ResetButtonImage()
        {
            // Leave overwrites the hover image with the resting one, but a ForeColor set on enter
            // can survive: polarizedHover with GlossyGray1 ends with the GlossyGray1 image and
            // black text, because only PolarizeButton sets white again. Neither handler reads the
            // sender or the event arguments.
            IxleRix_MouseEnter(new object(), new EventArgs());
            IxleRix_MouseLeave(new object(), new EventArgs());
        }

        void IxleRix_MouseLeave(object sender, EventArgs e)
        {
            // If ButtonImage matches none of the four values, no branch runs and the hover image
            // stays.
            if (_ButtonImage == BackImage.GlossyGray1)
            {
                BackgroundImage = Resources.GlossyGray1;
            }
            else if (_ButtonImage == BackImage.BlackShade)
            {
                BackgroundImage = Resources.Blackshade;
            }
            else if (_ButtonImage == BackImage.T5BImg)
            {
                BackgroundImage = Resources.T5BImg;
            }
            else if (_ButtonImage == BackImage.PolarizeButton)
            {
                BackgroundImage = Resources.polarized_button;
                ForeColor = Color.White;
            }
        }
       
        void IxleRix_MouseEnter(object sender, EventArgs e)
        {
            // The hover image depends only on MouseHoverColor; Black reuses the resting BlackShade
            // image, and any value without a case falls back to GlossyGray1.
            switch (_MouseHoverColor)
            {
                case HoverColor.Blue:
                    BackgroundImage = Resources.GlossyBlue1;
                    break;
                case HoverColor.Red:
                    BackgroundImage = Resources.GlossyRed1;
                    break;
                case HoverColor.Green:
                    BackgroundImage = Resources.GlossyGreen1;
                    break;
                case HoverColor.Orange:
                    BackgroundImage = Resources.GlossyOrenge1;
                    break;
                case HoverColor.Black:
                    BackgroundImage = Resources.Blackshade;
                    break;
                case HoverColor.BlackShade:
                    BackgroundImage = Resources.MoveBshade;
                    break;
                case HoverColor.polarizedHover:
                    BackgroundImage = Resources.polarizedhover;
                    ForeColor = Color.Black;
                    break;
                case HoverColor.T5Img:
                    BackgroundImage = Resources.Tm5Bhover;
                    break;
                default:
                    BackgroundImage = Resources.GlossyGray1;
                    break;
            }
        }
        #region ----- public properties -----

        [Browsable(true)]
        public HoverColor MouseHoverColor
        {
            get
            {
                return _MouseHoverColor;
            }
            set
            {
                _MouseHoverColor = value;
            }
        }

        /// <summary>
        /// Setting this after creation does not redraw; the new resting image appears on the next
        /// MouseLeave or ResetButtonImage.
        /// </summary>
        [Browsable(true)]
        public BackImage ButtonImage
        {
            get
            {
                return _ButtonImage;
            }
            set
            {
                _ButtonImage = value;
            }
        }

        [Browsable(true)]
        public TheameClickImage ButtonTheamClickImage
        {
            get
            {
                return _ButtonTheamClickImage;
            }
            set
            {
                _ButtonTheamClickImage = value;
            }
        }

        #endregion
    }
}
