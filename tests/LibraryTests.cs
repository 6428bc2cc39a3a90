using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using GaldeRia;
using TalvaVia.RalrevanGrid;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        [Fact]
        public void ResourceAccessorsAndChatFormFindTheirImages()
        {
            Type[] accessors = { typeof(RalrevanDataGridView).Assembly.GetType("TalvaVia.Properties.Resources", true), typeof(PrefrenceSettings).Assembly.GetType("GaldeRia.ctsResource", true) };
            foreach (Type accessor in accessors)
                foreach (PropertyInfo property in accessor.GetProperties(BindingFlags.Static | BindingFlags.NonPublic).Where(p => p.PropertyType == typeof(Bitmap)))
                    Assert.NotNull(property.GetValue(null));
            using (new Chat.FrmChatting(Chat.AppGlobal.ApplicationType.Client)) { }
            // A second PrefrenceSettings must not close the error log the first one opened.
            new PrefrenceSettings();
            new PrefrenceSettings();
            PrefrenceSettings.WriteToErrorLogFile("LibraryTests");
        }
    }
}
