using System.Windows.Forms;
using System.Drawing;

namespace GaldeRia
{
   /// <summary>
   /// Colour table for menu highlights; it replaces only the start and end of the selected item
   /// gradient, and every other colour comes from ProfessionalColorTable.
   /// </summary>
   internal class CustomMenuStripColorTable : ProfessionalColorTable
    {
        public override Color MenuItemSelectedGradientBegin
        {
            get
            {
                return Color.Red;
            }
        }
     public override  Color MenuItemSelectedGradientEnd
        {
            get {return Color.Pink;}
        }
    }


   /// <summary>
   /// The image and colour reach only the first level of drop-down items; deeper submenus and
   /// top-level items keep their own look.
   /// </summary>
   internal class CustomMenuStripImageTable
   {
       /// <summary>
       /// It is dependent on Menu item in which it apply (because it is complicated task to change image of dragdown item)
       /// </summary>
       /// <param name="ctrl">Menu Strip</param>
       /// <param name="ImageForMenuDropdownItems">Base64 image for the dropdown items</param>
       /// <param name="color">color of Text of MenuItem</param>
       public static  void MenuStripImageStyleSetting(Control ctrl,string ImageForMenuDropdownItems, Color color)
       {
           // The control must be a MenuStrip, or this cast throws InvalidCastException.
           foreach (ToolStripItem stripItem in ((MenuStrip)ctrl).Items)
           {
               ToolStripMenuItem mbase = stripItem as ToolStripMenuItem;
               // Separators and other non-menu items are skipped, both at the top level and in the
               // drop-downs.
               if (mbase == null) continue;
               foreach (ToolStripItem item in mbase.DropDownItems)
               {
                  ToolStripMenuItem menu = item as ToolStripMenuItem;
                   if (menu == null) continue;
                   // Each item decodes its own copy of the image, so a menu with many items builds
                   // many separate images.
                   menu.BackgroundImage = GlobalMethode.Base64ToImage(ImageForMenuDropdownItems);
                   menu.ForeColor = color;
               }
           }
       }
   }
}
