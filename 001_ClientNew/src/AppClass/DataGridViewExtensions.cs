/*
 * Extension that switches a DataGridView's double buffering on or off by setting its non-public
 * property through reflection.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Client_New.AppClass
{
    public static class DataGridViewExtensions
    {
        public static void DoubleBuffered(this DataGridView dgv, bool setting)
        {
            Type dgvType = dgv.GetType();
            // NonPublic is required because DoubleBuffered is protected on Control, so GetProperty
            // would not find it otherwise.
            PropertyInfo pi = dgvType.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(dgv, setting, null);
        }
    }
}
