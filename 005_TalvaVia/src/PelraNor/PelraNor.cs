using System;

namespace PelraNor
{
    /// <summary>
    /// Text box that shows light blue while it has focus and light yellow otherwise.
    /// </summary>
    public class PelraNor : System.Windows.Forms.TextBox
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public PelraNor()
        {
            InitializeComponent();
            // Enter and Leave pair keeps the colour in step with focus; removing either leaves it
            // stuck on one colour.
            this.Enter += new EventHandler(PelraNor_Enter);
            this.Leave += new EventHandler(PelraNor_Leave);
        }

        private void PelraNor_Leave(object sender, EventArgs e)
        {
            this.BackColor = System.Drawing.Color.LightYellow;
        }

        private void PelraNor_Enter(object sender, EventArgs e)
        {
            this.BackColor = System.Drawing.Color.LightBlue;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Set after the handle exists so the unfocused colour applies from first display;
            // Leave only fires after a focus change.
            this.BackColor = System.Drawing.Color.LightYellow;
        }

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
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
