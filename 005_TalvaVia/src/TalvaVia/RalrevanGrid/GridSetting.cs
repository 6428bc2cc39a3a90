using System;
using System.CodeDom.Compiler;
using System.Configuration;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace TalvaVia.RalrevanGrid
{
     [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class GridSetting : ApplicationSettingsBase
    {

        private static GridSetting defaultInstance = ((GridSetting)(SettingsBase.Synchronized(new GridSetting())));
        
        public static GridSetting Default
        {
            get
            {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AllCells")]
        public System.Windows.Forms.DataGridViewAutoSizeColumnsMode SizeToFit
        {
            get
            {
                return ((System.Windows.Forms.DataGridViewAutoSizeColumnsMode)(this["SizeToFit"]));
            }
            set
            {
                this["SizeToFit"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Single")]
        public string GridLineStyle
        {
            get
            {
                return ((string)(this["GridLineStyle"]));
            }
            set
            {
                this["GridLineStyle"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public System.Drawing.Color BackColor
        {
            get
            {
                return ((System.Drawing.Color)(this["BackColor"]));
            }
            set
            {
                this["BackColor"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public System.Drawing.Color ForeColor
        {
            get
            {
                return ((System.Drawing.Color)(this["ForeColor"]));
            }
            set
            {
                this["ForeColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gray")]
        public System.Drawing.Color BorderColor
        {
            get
            {
                return ((System.Drawing.Color)(this["BorderColor"]));
            }
            set
            {
                this["BorderColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Verdana, 8.25pt")]
        public System.Drawing.Font Font
        {
            get
            {
                return ((System.Drawing.Font)(this["Font"]));
            }
            set
            {
                this["Font"] = value;
            }
        }
         
    }

    [Serializable]
    public class ColorFontSetting
    {
        [System.Xml.Serialization.XmlIgnore]
        SerializableColor _sBackColor = SerializableColor.FromColor(Color.White);
        SerializableColor _sForeColor = SerializableColor.FromColor(Color.Black);
        SerializableColor _sGridBorderColor = SerializableColor.FromColor(Color.Gray);
        SerializableColor _sSelectedRowBackColor = SerializableColor.FromColor(Color.Blue);
        SerializableColor _sSelectedRowForeColor = SerializableColor.FromColor(Color.White);
        SerializableColor _sHeaderBackColor = SerializableColor.FromColor(Color.LightGray);
        SerializableColor _sHeaderForeColor = SerializableColor.FromColor(Color.Black);
        [System.Xml.Serialization.XmlIgnore]
        string _GridBorderStyle = "Single";
        bool _SizeToFit = false;
        [System.Xml.Serialization.XmlIgnore]
        SerializableFont _sFont = SerializableFont.FromFont(fnt);
        public static System.Drawing.Font fnt = new System.Drawing.Font("Verdana", 8, FontStyle.Regular);

        public struct SerializableColor
        {
            public int A, R, G, B;

            public SerializableColor(Color color)
            {
                this.A = color.A;
                this.R = color.R;
                this.G = color.G;
                this.B = color.B;
            }
            public static SerializableColor FromColor(Color color)
            {
                return new SerializableColor(color);
            }
            public Color ToColor()
            {
                return Color.FromArgb(A, R, G, B);
            }
        }
        public struct SerializableFont
        {
            public float Size;
            public string Name;
            public FontStyle Style;

            public SerializableFont(Font font)
            {
                this.Size = font.Size;
                this.Name = font.Name;
                this.Style = font.Style;
            }
            public static SerializableFont FromFont(Font font)
            {
                return new SerializableFont(font);
            }
            public Font ToFont()
            {
                return new Font(Name, Size, Style);
            }
 
        }
        [System.Xml.Serialization.XmlElement("BackColor")]
        public SerializableColor SBackColor
        {
            get { return _sBackColor; }
            set { _sBackColor = value; }
        }
        [System.Xml.Serialization.XmlElement("ForeColor")]
        public SerializableColor SForeColor
        {
            get { return _sForeColor; }
            set { _sForeColor = value; }
        }
        [System.Xml.Serialization.XmlElement("GridBorderColor")]
        public SerializableColor SGridBorderColor
        {
            get { return _sGridBorderColor; }
            set { _sGridBorderColor = value; }
        }
        [System.Xml.Serialization.XmlElement("SelectedRowBackColor")]
        public SerializableColor SSelectedRowBackColor
        {
            get { return _sSelectedRowBackColor; }
            set { _sSelectedRowBackColor = value; }
        }
        [System.Xml.Serialization.XmlElement("SelectedRowForeColor")]
        public SerializableColor SSelectedRowForeColor
        {
            get { return _sSelectedRowForeColor; }
            set { _sSelectedRowForeColor= value; }
        }
        [System.Xml.Serialization.XmlElement("HeaderBackColor")]
        public SerializableColor SHeaderBackColor
        {
            get { return _sHeaderBackColor; }
            set { _sHeaderBackColor = value; }
        }
        [System.Xml.Serialization.XmlElement("HeaderForeColor")]
        public SerializableColor SHeaderForeColor
        {
            get { return _sHeaderForeColor; }
            set { _sHeaderForeColor = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color BackColor
        {
            get { return _sBackColor.ToColor(); }
            set { _sBackColor = SerializableColor.FromColor(value); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color ForeColor
        {
            get { return _sForeColor.ToColor(); }
            set { _sForeColor = SerializableColor.FromColor(value); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color GridBorderColor
        {
            get { return _sGridBorderColor.ToColor(); }
            set { _sGridBorderColor = SerializableColor.FromColor(value); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color SelectedRowBackColor
        {
            get { return _sSelectedRowBackColor.ToColor(); }
            set { _sSelectedRowBackColor = SerializableColor.FromColor(value); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color SelectedRowForeColor
        {
            get { return _sSelectedRowForeColor.ToColor(); }
            set { _sSelectedRowForeColor = SerializableColor.FromColor(value); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color HeaderBackColor
        {
            get { return _sHeaderBackColor.ToColor(); }
            set { _sHeaderBackColor = SerializableColor.FromColor(value); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color HeaderForeColor
        {
            get { return _sHeaderForeColor.ToColor(); }
            set { _sHeaderForeColor = SerializableColor.FromColor(value); }
        }
        [System.Xml.Serialization.XmlElement()]
        public string GridBorderStyle
        {
            get { return _GridBorderStyle; }
            set { _GridBorderStyle = value; }
        }

        [System.Xml.Serialization.XmlElement()]
        public bool SizeToFit
        {
            get { return _SizeToFit; }
            set { _SizeToFit = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Font Font
        {
            get { return _sFont.ToFont(); }
            set { _sFont = SerializableFont.FromFont(value); }
        }
        [System.Xml.Serialization.XmlElement("Font")]
        public SerializableFont SFont
        {
            get { return _sFont; }
            set { _sFont = value; }
        }

        public static void SaveColorProfile(string GridName, ref ColorFontSetting objColorProfiler, string UniqueName)
        {
            try
            {
                String path = Application.StartupPath + "\\CProfile\\";
                String FileName = path + GridName;
                if (UniqueName != String.Empty)
                    FileName = path + UniqueName;

                if (!System.IO.Directory.Exists(path))
                    System.IO.Directory.CreateDirectory(path);

                System.Xml.Serialization.XmlSerializer sr1 = new System.Xml.Serialization.XmlSerializer(typeof(ColorFontSetting));
                System.IO.StreamWriter sw1 = new System.IO.StreamWriter(FileName + ".cf");
                sr1.Serialize(sw1, objColorProfiler);
                sw1.Close();
            }
            catch (Exception)
            {

            }
        }

        public static ColorFontSetting ReadClientScriptFile(string GridName, string UniqueName)
        {
            String path = Application.StartupPath + "\\CProfile\\";
            String FileName = path + GridName;
            if (UniqueName != String.Empty)
                FileName = path + UniqueName;
            ColorFontSetting objColorProfiler = null;
            if (System.IO.File.Exists(FileName + ".cf"))
            {
                System.IO.FileStream fs = new System.IO.FileStream(FileName + ".cf", System.IO.FileMode.Open);
                try
                {
                    System.Xml.Serialization.XmlSerializer sr = new System.Xml.Serialization.XmlSerializer(typeof(ColorFontSetting));
                    objColorProfiler = (ColorFontSetting)sr.Deserialize(fs);  
                    fs.Close();
                }
                catch (Exception)
                {
                    fs.Close();
                }
                return objColorProfiler;
            }
            else
                return new ColorFontSetting();
        }
    }

}
