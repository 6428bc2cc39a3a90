/*
 * Turns radio buttons into flat toggles drawn with pictures, for three menu styles: MmBlackshade,
 * T5 and Polarize. The apply method decodes a checked or unchecked picture from a Base64 string,
 * writes the style name into the button's Tag and hooks one shared CheckedChanged handler.
 * Whenever the checked state flips, that handler reads the Tag back to choose the matching picture
 * pair. A static field keeps the settings from the latest apply call so the handler can restore
 * the T5 text colour later. Apply must run before the handler can fire, since the handler depends
 * on the Tag that apply sets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GaldeRia
{
    class RadioButtonSettings
    {
        /// <summary>
        /// Shared by every button this class has styled. Each apply call replaces it, so when a T5
        /// button styled earlier is unchecked, it takes the fore colour of whichever settings were
        /// applied last.
        /// </summary>
        public static PrefrenceSettings lastAppliedSettings = new PrefrenceSettings();
        /// <summary>
        /// ctrl must be a RadioButton, or the casts throw. Any style other than the three listed
        /// leaves the button unchanged.
        /// </summary>
        public static void RadioButtonApply(Control ctrl, PrefrenceSettings prefrenceSettings)
        {
            // Stored before the switch runs, so this happens for every MenuImage value, including
            // values with no case below.
            lastAppliedSettings = prefrenceSettings;
            switch (prefrenceSettings.MenuImage)
            {
                // Appearance.Button with a flat, borderless style drops the standard round glyph,
                // so the decoded picture alone shows the state. Setting the hover, pressed and
                // checked colours to the current BackColor keeps the background from changing too.
                case PrefrenceSettings.MenuStyle.MmBlackshade:
                    {
                        ((RadioButton)ctrl).AutoSize = true;
                        ((RadioButton)ctrl).TextImageRelation = TextImageRelation.ImageBeforeText;
                        // The starting picture follows the current Checked value, because the
                        // handler only reacts to later changes.
                        if (((RadioButton)ctrl).Checked)
                        {
                            ((RadioButton)ctrl).Image = GlobalMethode.Base64ToImage(GlobalMethode.TheamBlackRadioButtonTrue);
                        }
                        else
                        {
                            ((RadioButton)ctrl).Image = GlobalMethode.Base64ToImage(GlobalMethode.TheamBlackRadioButtonFalse);
                        }
                        ((RadioButton)ctrl).Tag = PrefrenceSettings.MenuStyle.MmBlackshade.ToString();
                        ((RadioButton)ctrl).Appearance = Appearance.Button;
                        ((RadioButton)ctrl).FlatStyle = FlatStyle.Flat;
                        ((RadioButton)ctrl).FlatAppearance.BorderSize = 0;
                        ((RadioButton)ctrl).FlatAppearance.MouseOverBackColor = ((RadioButton)ctrl).BackColor;
                        ((RadioButton)ctrl).FlatAppearance.MouseDownBackColor = ((RadioButton)ctrl).BackColor;
                        ((RadioButton)ctrl).FlatAppearance.CheckedBackColor = ((RadioButton)ctrl).BackColor;
                        ((RadioButton)ctrl).AutoEllipsis = true;
                        ((RadioButton)ctrl).CheckedChanged += CustomRadioButtonImgeTable_CheckedChanged;
                    }
                    break;
                // T5 is the only style that also colours the text: Color.Blue when the button is
                // checked, the preference fore colour when it is not.
                case PrefrenceSettings.MenuStyle.T5:
                    {
                        ((RadioButton)ctrl).AutoSize = true;
                        ((RadioButton)ctrl).TextImageRelation = TextImageRelation.ImageBeforeText;
                        if (((RadioButton)ctrl).Checked)
                        {
                            ((RadioButton)ctrl).Image = GlobalMethode.Base64ToImage(GlobalMethode.xTheam3RadioButtonTrue);
                            ((RadioButton)ctrl).ForeColor = Color.Blue;
                        }
                        else
                        {
                            ((RadioButton)ctrl).Image = GlobalMethode.Base64ToImage(GlobalMethode.xTheam3RadioButtonFalse);
                            ((RadioButton)ctrl).ForeColor = prefrenceSettings.ForeColor;
                        }
                        ((RadioButton)ctrl).Tag = PrefrenceSettings.MenuStyle.T5.ToString();
                        ((RadioButton)ctrl).Appearance = Appearance.Button;
                        ((RadioButton)ctrl).FlatStyle = FlatStyle.Flat;
                        ((RadioButton)ctrl).FlatAppearance.BorderSize = 0;
                        ((RadioButton)ctrl).FlatAppearance.MouseOverBackColor = ((RadioButton)ctrl).BackColor;
                        ((RadioButton)ctrl).FlatAppearance.MouseDownBackColor = ((RadioButton)ctrl).BackColor;
                        ((RadioButton)ctrl).FlatAppearance.CheckedBackColor = ((RadioButton)ctrl).BackColor;
                        ((RadioButton)ctrl).AutoEllipsis = true;
                        ((RadioButton)ctrl).CheckedChanged += CustomRadioButtonImgeTable_CheckedChanged;
                    }
                    break;
                // Polarize repeats the MmBlackshade setup with its own picture pair and leaves
                // ForeColor alone.
                case PrefrenceSettings.MenuStyle.Polarize:
                    {
                        ((RadioButton)ctrl).AutoSize = true;
                        ((RadioButton)ctrl).TextImageRelation = TextImageRelation.ImageBeforeText;
                        if (((RadioButton)ctrl).Checked)
                        {
                            ((RadioButton)ctrl).Image = GlobalMethode.Base64ToImage(GlobalMethode.PolarizedRadioTrue);
                        }
                        else
                        {
                            ((RadioButton)ctrl).Image = GlobalMethode.Base64ToImage(GlobalMethode.PolarizedRadioFalse);
                        }
                        ((RadioButton)ctrl).Tag = PrefrenceSettings.MenuStyle.Polarize.ToString();
                        ((RadioButton)ctrl).Appearance = Appearance.Button;
                        ((RadioButton)ctrl).FlatStyle = FlatStyle.Flat;
                        ((RadioButton)ctrl).FlatAppearance.BorderSize = 0;
                        ((RadioButton)ctrl).FlatAppearance.MouseOverBackColor = ((RadioButton)ctrl).BackColor;
                        ((RadioButton)ctrl).FlatAppearance.MouseDownBackColor = ((RadioButton)ctrl).BackColor;
                        ((RadioButton)ctrl).FlatAppearance.CheckedBackColor = ((RadioButton)ctrl).BackColor;
                        ((RadioButton)ctrl).AutoEllipsis = true;
                        ((RadioButton)ctrl).CheckedChanged += CustomRadioButtonImgeTable_CheckedChanged;
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs for every styled button whose checked state changes. Within a group, checking one
        /// button unchecks its sibling, so both buttons fire this handler and both swap pictures.
        /// </summary>
        private static void CustomRadioButtonImgeTable_CheckedChanged(object sender, EventArgs e)
        {
            // Each change decodes a new picture; the one it replaces is disposed at the end.
            Image previous = ((RadioButton)sender).Image;
            // The Tag holds the enum name written during apply, such as "T5", and must not be null
            // or ToString throws. A Tag matching none of the three names leaves the picture
            // unchanged, so the dispose step below skips it.
            if (((RadioButton)sender).Tag.ToString() == PrefrenceSettings.MenuStyle.MmBlackshade.ToString())
            {
                if (((RadioButton)sender).Checked)
                {
                    ((RadioButton)sender).Image = GlobalMethode.Base64ToImage(GlobalMethode.TheamBlackRadioButtonTrue);
                }
                else
                {
                    ((RadioButton)sender).Image = GlobalMethode.Base64ToImage(GlobalMethode.TheamBlackRadioButtonFalse);
                }
            }
            else if (((RadioButton)sender).Tag.ToString() == PrefrenceSettings.MenuStyle.T5.ToString())
            {
                // Unchecked T5 buttons take their colour from lastAppliedSettings, the settings stored by
                // the latest apply call.
                if (((RadioButton)sender).Checked)
                {
                    ((RadioButton)sender).Image = GlobalMethode.Base64ToImage(GlobalMethode.xTheam3RadioButtonTrue);
                    ((RadioButton)sender).ForeColor = Color.Blue;
                }
                else
                {
                    ((RadioButton)sender).Image = GlobalMethode.Base64ToImage(GlobalMethode.xTheam3RadioButtonFalse);
                    ((RadioButton)sender).ForeColor = lastAppliedSettings.ForeColor;
                }
            }
            else if (((RadioButton)sender).Tag.ToString() == PrefrenceSettings.MenuStyle.Polarize.ToString())
            {
                if (((RadioButton)sender).Checked)
                {
                    ((RadioButton)sender).Image = GlobalMethode.Base64ToImage(GlobalMethode.PolarizedRadioTrue);
                }
                else
                {
                    ((RadioButton)sender).Image = GlobalMethode.Base64ToImage(GlobalMethode.PolarizedRadioFalse);
                }
            }
            // The reference check stops the picture now on screen from being disposed. When a new
            // picture was decoded, the old one is released. A null previous image is skipped.
            if (previous != null && previous != ((RadioButton)sender).Image)
                previous.Dispose();
        }
    }
}
