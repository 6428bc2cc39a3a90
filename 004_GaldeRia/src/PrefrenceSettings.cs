/*
 * Holds the appearance preferences (form, dock and grid colours, a form font, menu and tool-strip
 * image styles, and theme flags), saves them to and loads them from an XML file in the
 * executable's Data folder, and pushes them onto a tree of controls. Colours and the font live in
 * small structs of plain values. Each has a Color or Font property that a property grid shows but
 * XmlSerializer skips, and an s-prefixed twin that is hidden from the grid and written to the
 * file. The style and theme values sit in static fields, so every instance and every loaded file
 * share one copy. theamSelected only rewrites fields, so FormStyle must run after it before a form
 * shows the new colours; errors on the save, load and styling paths go to a log writer that the
 * first constructor opens.
 */
using TalvaVia.RalrevanGrid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using WeifenLuo.WinFormsUI.Docking;

namespace GaldeRia
{
    public class PrefrenceSettings
    {
        /// <summary>
        /// Chooses the check-box images in FormStyle and is set by each preset. Its members pair by
        /// position with ToolStripStyle, and each preset sets a matching pair. XmlSerializer stores
        /// enum values by member name, so renaming a member makes a saved file that holds the old
        /// name fail to load, and ReadXml then returns null.
        /// </summary>
        public enum MenuStyle
        {
            Default,
            pink1,
            DarkBlue,
            Blue,
            Maroon,
            T5,
            MmBlackshade,
            Polarize
        }
        /// <summary>
        /// Chooses the button images in FormStyle. Only Default, T5m, MmBlackshade and PolarizeT
        /// have a case there; the other members leave buttons on the default image.
        /// </summary>
        public enum ToolStripStyle
        {
            Default,
            pink,
            DarkBlue,
            Blue,
            Maroon,
            T5m,
            MmBlackshade,
            PolarizeT
        }
        /// <summary>
        /// One log writer shared by all instances. It is null until the first constructor runs,
        /// then stays open for the life of the process, and AutoFlush puts each line on disk at
        /// once. Because it is opened only once, entries written after midnight still go to the
        /// file named for the day the process started.
        /// </summary>
        public static StreamWriter sw;

        /// <summary>
        /// Backing store for every colour preference, kept as four ints so the s-prefixed
        /// properties can hand them to XmlSerializer. The starting values of the non-grid colours
        /// match what Default() sets; the three grid colours start at their own values.
        /// </summary>
        [XmlIgnore]
        private SerializableColor _FormBackColor = SerializableColor.FromColor(Color.Silver);
        private SerializableColor _dockMain = SerializableColor.FromColor(Color.Silver);
        private SerializableColor _dockDocActEndColor = SerializableColor.FromColor(Color.Gray);
        private SerializableColor _dockDocInActEndColor = SerializableColor.FromColor(Color.LightGray);
        private SerializableColor _dockToolActEndColor = SerializableColor.FromColor(Color.Gray);
        private SerializableColor _dockDocActTextColor = SerializableColor.FromColor(Color.Black);
        private SerializableColor _dockDocInActTextColor = SerializableColor.FromColor(Color.Black);
        private SerializableColor _dockToolInActEndColor = SerializableColor.FromColor(Color.Silver);
        private SerializableColor _dockDocStripEndColor = SerializableColor.FromColor(Color.DarkGray);
        private SerializableColor _FormFontColor = SerializableColor.FromColor(Color.Black);
        private SerializableColor _GrideForeColor = SerializableColor.FromColor(Color.Black);
        private SerializableColor _GrideRowColor = SerializableColor.FromColor(Color.White);
        private SerializableColor _GrideBackColor = SerializableColor.FromColor(Color.LightGray);
        /// <summary>
        /// Static field initializers run before any instance exists, so this reads the finished
        /// Verdana 8.25 regular font even though _GridGeneralFont is declared further down.
        /// </summary>
        [XmlIgnore]
        private SerializableFont _sFormFont = SerializableFont.FromFont(_GridGeneralFont);

        /// <summary>
        /// Each construction makes sure the PrefErr folder exists next to the executable; the first
        /// one opens today's log file in append mode, creating it if absent, and keeps it open. The file name uses a
        /// day-month-year stamp, such as PrefErr_05-Mar-24.txt.
        /// </summary>
        public PrefrenceSettings()
        {
            // XmlSerializer builds objects through this parameterless constructor too, so ReadXml
            // also creates the folder and the log writer as a side effect.
            string prefErrFolder = Application.StartupPath + "\\PrefErr";
            if (!Directory.Exists(prefErrFolder))
                Directory.CreateDirectory(prefErrFolder);
            if (sw == null)
                sw = new StreamWriter(prefErrFolder + "\\PrefErr_" + DateTime.Now.ToString("dd-MMM-yy") + ".txt", true) { AutoFlush = true };
        }

        /// <summary>
        /// Only seeds the form font of instances created after it is read; replacing it later does
        /// not change instances that already exist.
        /// </summary>
        public static Font _GridGeneralFont = new Font("Verdana", 8.25f, FontStyle.Regular);
        #region Property Struct

        /// <summary>
        /// Copies a Color as four ints, so a named or system colour comes back as plain ARGB
        /// without its name. ToColor throws ArgumentException if any field is outside 0–255; for
        /// example, R = 300 from an edited file makes every getter of that colour throw.
        /// </summary>
        public struct SerializableColor
        {
            public int A, R, G, B;
            public SerializableColor(Color color)
            {
                A = color.A;
                R = color.R;
                G = color.G;
                B = color.B;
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

        /// <summary>
        /// Keeps only the name, size and style. ToFont uses the constructor that reads size in
        /// points, so a font whose Unit is pixels comes back with the same number read as points,
        /// and the character set is dropped.
        /// </summary>
        public struct SerializableFont
        {
            public float Size;
            public string Name;
            public FontStyle Style;
            public SerializableFont(Font font)
            {
                Size = font.Size;
                Name = font.Name;
                Style = font.Style;
            }

            public static SerializableFont FromFont(Font font)
            {
                return new SerializableFont(font);
            }

            /// <summary>
            /// Builds a new Font on every call, and every read of FormFont comes through here, so
            /// each result is a separate GDI object.
            /// </summary>
            public Font ToFont()
            {
                return new Font(Name, Size, Style);
            }
        }

        #endregion

        #region Color

        /// <summary>
        /// Colour properties for the property grid: XmlIgnore keeps them out of the file and
        /// Category groups them. Each get builds a fresh Color from the stored ints, and each set
        /// replaces those ints.
        /// </summary>
        [XmlIgnore,
        Category("FormUI")]
        public Color FormBack
        {
            get { return _FormBackColor.ToColor(); }
            set { _FormBackColor = SerializableColor.FromColor(value); }
        }

        /// <summary>
        /// FormStyle uses this for the form and for labels, rich text boxes, check boxes and radio
        /// buttons, and for button text only in the T5m style.
        /// </summary>
        [XmlIgnore,
        Category("FormUI")]
        public Color ForeColor
        {
            get { return _FormFontColor.ToColor(); }
            set { _FormFontColor = SerializableColor.FromColor(value); }
        }

        /// <summary>
        /// FormStyle reads none of the dock colours; it only calls Refresh on DockPanel children.
        /// </summary>
        [XmlIgnore,
        Category("DockUI")]
        public Color DockMain
        {
            get { return _dockMain.ToColor(); }
            set { _dockMain = SerializableColor.FromColor(value); }
        }

        [XmlIgnore,
        Category("DockUI")]

        public Color DocumentActiveEndColor
        {
            get { return _dockDocActEndColor.ToColor(); }
            set { _dockDocActEndColor = SerializableColor.FromColor(value); }
        }

        [XmlIgnore,
        Category("DockUI")]

        public Color DocumentDocStripEndColor
        {
            get { return _dockDocStripEndColor.ToColor(); }
            set { _dockDocStripEndColor = SerializableColor.FromColor(value); }
        }

        [XmlIgnore,
        Category("DockUI")]

        public Color DocumentInActiveEndColor
        {
            get { return _dockDocInActEndColor.ToColor(); }
            set { _dockDocInActEndColor = SerializableColor.FromColor(value); }
        }

        [XmlIgnore,
        Category("DockUI")]

        public Color ToolActiveEndColor
        {
            get { return _dockToolActEndColor.ToColor(); }
            set { _dockToolActEndColor = SerializableColor.FromColor(value); }
        }

        [XmlIgnore,
        Category("DockUI")]

        public Color ToolInActiveEndColor
        {
            get { return _dockToolInActEndColor.ToColor(); }
            set { _dockToolInActEndColor = SerializableColor.FromColor(value); }
        }

        [XmlIgnore,
        Category("DockUI")]

        public Color dockDocActTextColor
        {
            get { return _dockDocActTextColor.ToColor(); }
            set { _dockDocActTextColor = SerializableColor.FromColor(value); }
        }

        [XmlIgnore,
        Category("DockUI")]

        public Color dockDocInActTextColor
        {
            get { return _dockDocInActTextColor.ToColor(); }
            set { _dockDocInActTextColor = SerializableColor.FromColor(value); }
        }

        // Gride Style

        [XmlIgnore,
        Category("Gride Style")]
        public Color GrideForeColor
        {
            get { return _GrideForeColor.ToColor(); }
            set { _GrideForeColor = SerializableColor.FromColor(value); }
        }

        [XmlIgnore,
        Category("Gride Style")]
        public Color GrideRowColor
        {
            get { return _GrideRowColor.ToColor(); }
            set { _GrideRowColor = SerializableColor.FromColor(value); }
        }

        /// <summary>
        /// FormStyle assigns this to the grid's BackgroundColor, the area outside the cells, while
        /// GrideRowColor becomes DefaultCellStyle.BackColor, the colour of the cells.
        /// </summary>
        [XmlIgnore,
        Category("Gride Style")]
        public Color GrideBackColor
        {
            get { return _GrideBackColor.ToColor(); }
            set { _GrideBackColor = SerializableColor.FromColor(value); }
        }

        #endregion
        #region SerializableColor

        /// <summary>
        /// The s-prefixed twins are what XmlSerializer writes. Browsable(false) hides them from the
        /// property grid, and get and set pass the struct itself, so loading a file overwrites the
        /// same field that the Color property reads.
        /// </summary>
        [XmlElement("Gride Fore Color")]
        [Browsable(false)]
        public SerializableColor sGrideForeColor
        {
            get { return _GrideForeColor; }
            set { _GrideForeColor = value; }
        }

        [XmlElement("Gride Row Color")]
        [Browsable(false)]
        public SerializableColor sGrideRowColor
        {
            get { return _GrideRowColor; }
            set { _GrideRowColor = value; }
        }

        [XmlElement("Gride back Color")]
        [Browsable(false)]
        public SerializableColor sGrideBackColor
        {
            get { return _GrideBackColor; }
            set { _GrideBackColor = value; }
        }

        /// <summary>
        /// These element names form the file format. XmlSerializer skips elements it does not know,
        /// so changing a string here makes older files load with that value left at its constructor
        /// default.
        /// </summary>
        [XmlElement("sFormBack")]
        [Browsable(false)]
        public SerializableColor sFormBack { get { return _FormBackColor; } set { _FormBackColor = value; } }

        [XmlElement("sFormBackFore")]
        [Browsable(false)]
        public SerializableColor sForeColor { get { return _FormFontColor; } set { _FormFontColor = value; } }

        [XmlElement("sDockMain")]
        [Browsable(false)]
        public SerializableColor sDockMain { get { return _dockMain; } set { _dockMain = value; } }

        [XmlElement("DocumentActiveEndColor")]
        [Browsable(false)]
        public SerializableColor sDocumentActiveEndColor { get { return _dockDocActEndColor; } set { _dockDocActEndColor = value; } }

        [XmlElement("sDocumentDocStripEndColor")]
        [Browsable(false)]
        public SerializableColor sDocumentDocStripEndColor { get { return _dockDocStripEndColor; } set { _dockDocStripEndColor = value; } }


        [XmlElement("DocumentInActiveEndColor")]
        [Browsable(false)]
        public SerializableColor sDocumentInActiveEndColor { get { return _dockDocInActEndColor; } set { _dockDocInActEndColor = value; } }

        /// <summary>
        /// This element name is read and written exactly as spelled, so it must stay the same for
        /// existing files to load this colour.
        /// </summary>
        [XmlElement("ToolActiveEsndColor")]
        [Browsable(false)]
        public SerializableColor sToolActiveEndColor { get { return _dockToolActEndColor; } set { _dockToolActEndColor = value; } }

        [XmlElement("ToolInActiveEndColor")]
        [Browsable(false)]
        public SerializableColor sToolInActiveEndColor { get { return _dockToolInActEndColor; } set { _dockToolInActEndColor = value; } }

        [XmlElement("DocumentActivetextColor")]
        [Browsable(false)]
        public SerializableColor sdockDocActTextColor { get { return _dockDocActTextColor; } set { _dockDocActTextColor = value; } }

        [XmlElement("DocumentInActivetextColor")]
        [Browsable(false)]
        public SerializableColor sdockDocInActTextColor { get { return _dockDocInActTextColor; } set { _dockDocInActTextColor = value; } }

        #endregion
        #region Font

        /// <summary>
        /// Written as its three fields. A file without this element leaves the Verdana default set
        /// in the field initializer.
        /// </summary>
        [XmlElement("FormFont"),
        Browsable(false)]
        public SerializableFont SFormFont { get { return _sFormFont; } set { _sFormFont = value; } }

        /// <summary>
        /// Every get returns a new Font, so two reads are never the same object.
        /// </summary>
        [XmlIgnore,
        Category("FormFont"),
        Description("FormFont")]
        public Font FormFont
        {
            get { return _sFormFont.ToFont(); }
            set { _sFormFont = SerializableFont.FromFont(value); }
        }

        #endregion
        #region Style Properties

        /// <summary>
        /// Reads and writes the static _MenuStyle, so setting it on any instance changes it for all
        /// of them. XmlSerializer skips statics, which is why sMenuImage carries the value into the
        /// file.
        /// </summary>
        [XmlIgnore
        ,DisplayName(""),
        Category("Auto"),
        Description("Description of ")]
        public MenuStyle MenuImage
        {
            get { return _MenuStyle; }
            set { _MenuStyle = value; }
        }

        [XmlElement("MenuStyle")]
        [Browsable(false)]
        public MenuStyle sMenuImage
        {
            get { return _MenuStyle; }
            set { _MenuStyle = value; }
        }

        /// <summary>
        /// Same sharing as MenuImage: the static _ToolStripStyle holds the value, and
        /// sToolStripImage writes it to the file.
        /// </summary>
        [XmlIgnore,
        DisplayName(""),
        Category("Auto"),
        Description("Description of ")]
        public ToolStripStyle ToolStripImage
        {
            get { return _ToolStripStyle; }
            set { _ToolStripStyle = value; }
        }

        [XmlElement("Tool Strip Style"),
        Browsable(false)]
        public ToolStripStyle sToolStripImage
        {
            get { return _ToolStripStyle; }
            set { _ToolStripStyle = value; }
        }

        /// <summary>
        /// In this file only the LinkLabel branch of FormStyle reads this flag; theamSelected does
        /// not check it.
        /// </summary>
        [XmlIgnore,
        DisplayName(""),
        Description("Description of "),
        Category("Theam")]
        public bool ApplyPredefinedTheam
        {
            get { return _ApplyPreTheam; }
            set { _ApplyPreTheam = value; }
        }

        /// <summary>
        /// The theme flags are separate booleans, so several can be true at once; theamSelected
        /// settles this by testing them in a fixed order.
        /// </summary>
        [XmlIgnore,
        DisplayName(""),
        Description("Description of "),
        Category("Theam")]
        public bool DefaultTheam
        {
            get { return _default; }
            set { _default = value; }
        }

        [XmlIgnore,
        DisplayName(""),
        Description("Description of "),
        Category("Theam")]
        public bool PinkTheam
        {
            get { return _Pink; }
            set { _Pink = value; }
        }

        [XmlIgnore,
        DisplayName(""),
        Description("Description of "),
        Category("Theam")]
        public bool xTheam3
        {
            get { return _Theam3; }
            set { _Theam3 = value; }
        }

        [XmlIgnore,
        DisplayName(""),
        Description("Description of "),
        Category("Theam")]
        public bool xBlack
        {
            get { return _Black; }
            set { _Black = value; }
        }

        [XmlIgnore,
        DisplayName(""),
        Description("Description of "),
        Category("Theam")]
        public bool xPolarized
        {
            get { return _Polarized; }
            set { _Polarized = value; }
        }
        
        #region  For ser/des
        
        /// <summary>
        /// The flags reach the file only through these twins. Reading a file sets the static
        /// fields, so a load changes the flags that every instance sees.
        /// </summary>
        [XmlElement("Is apply Theam Style"),
        Browsable(false)]
        public bool sApplyPredefinedTheam
        {
            get { return _ApplyPreTheam; }
            set { _ApplyPreTheam = value; }
        }

        [XmlElement("Theam Style1"),
        Browsable(false)]
        public bool sDefaultTheam
        {
            get { return _default; }
            set { _default = value; }
        }

        [XmlElement("Theam Style2"),
        Browsable(false)]
        public bool sPinkTheam
        {
            get { return _Pink; }
            set { _Pink = value; }
        }

        [XmlElement("Theam Style3"),
        Browsable(false)]
        public bool sxTheam3
        {
            get { return _Theam3; }
            set { _Theam3 = value; }
        }

        [XmlElement("Theam Black"),
        Browsable(false)]
        public bool sxBlack
        {
            get { return _Black; }
            set { _Black = value; }
        }

        [XmlElement("Theam Polarized"),
        Browsable(false)]
        public bool sxPolarized
        {
            get { return _Polarized; }
            set { _Polarized = value; }
        }
        
        #endregion

        #endregion
        #region Serilization Deserilization XML

        /// <summary>
        /// Writes the instance to Data\FileName under the executable's folder and creates the
        /// folder if needed. Any exception, from creating the folder or from writing, is logged
        /// with the method name and stack trace and is not rethrown, so the caller cannot tell a
        /// failed save from a good one. The ref parameter is only read.
        /// </summary>
        public static void WriteXml(ref PrefrenceSettings AppSettings, string FileName)
        {

            try
            {
                if (!Directory.Exists(Application.StartupPath + "\\Data"))
                    Directory.CreateDirectory(Application.StartupPath + "\\Data");

                // XmlSerializer writes public read/write instance members. Every Color, Font,
                // style and flag property here carries XmlIgnore, so the file holds only the
                // members whose names start with s or S.
                XmlSerializer serializer = new XmlSerializer(typeof(PrefrenceSettings));
                // Opened without append, so an existing file of that name is overwritten, not
                // extended.
                StreamWriter FileWriter = new StreamWriter(Application.StartupPath + "\\Data\\" + FileName);
                serializer.Serialize(FileWriter, AppSettings);
                FileWriter.Close();
            }
            catch (Exception Excp)
            {
                WriteToErrorLogFile(MethodBase.GetCurrentMethod().Name + " :Error: " + Excp.Message + " : " + Excp.StackTrace);
            }
        }

        /// <summary>
        /// Gives one of three results. If the file is missing, it returns a fresh instance with
        /// default colours and leaves the static style and theme values as they were. If the file
        /// is valid, it returns the deserialized instance. If the file cannot be parsed, it logs
        /// the error and returns null, so callers must handle null.
        /// </summary>
        public static PrefrenceSettings ReadXml(string FileName)
        {
            PrefrenceSettings DeserializedSettings = null;

            // The Data folder is created even when only reading, so a first run leaves an empty
            // folder behind.
            if (!Directory.Exists(Application.StartupPath + "\\Data"))
                Directory.CreateDirectory(Application.StartupPath + "\\Data");

            if (File.Exists(Application.StartupPath + "\\Data\\" + FileName))
            {
                // The file is opened before the try, so an exception here, for example when
                // another process has the file locked, reaches the caller instead of the log.
                FileStream FileReader = new FileStream(Application.StartupPath + "\\Data\\" + FileName, FileMode.Open);

                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(PrefrenceSettings));
                    DeserializedSettings = (PrefrenceSettings)serializer.Deserialize(FileReader);
                    FileReader.Close();
                }

                catch (Exception Excp)
                {
                    WriteToErrorLogFile(MethodBase.GetCurrentMethod().Name + " :Error: " + Excp.Message + " : " + Excp.StackTrace);
                    FileReader.Close();
                }
                return DeserializedSettings;
            }
            else
                return new PrefrenceSettings();
        }

        #endregion
        #region funtion
        /// <summary>
        /// Applies at most one preset. The flags are tested in a fixed order and the first true one
        /// wins; for example, with PinkTheam and xBlack both true only Pink() runs. With no flag
        /// true nothing changes. Only fields and the static styles change; controls change when
        /// FormStyle runs.
        /// </summary>
        public void theamSelected()
        {
            if (DefaultTheam)
                Default();
            else if (PinkTheam)
                Pink();
            else if (xTheam3)
                Theam3();
            else if (xBlack)
                Black();
            else if (xPolarized)
                Polarized();
        }

        /// <summary>
        /// Restores the form and dock colours and both styles to their starting values but leaves
        /// the grid colours alone. After Black(), for example, the grid background stays (231, 234,
        /// 227).
        /// </summary>
        void Default()
        {
            _FormBackColor = SerializableColor.FromColor(Color.Silver);
            _dockMain = SerializableColor.FromColor(Color.Silver);
            _dockDocActTextColor = SerializableColor.FromColor(Color.FromArgb(0, 0, 0));
            _dockDocInActTextColor = SerializableColor.FromColor(Color.FromArgb(0, 0, 0));
            _dockDocActEndColor = SerializableColor.FromColor(Color.Gray);
            _dockDocStripEndColor = SerializableColor.FromColor(Color.DarkGray);
            _dockDocInActEndColor = SerializableColor.FromColor(Color.LightGray);
            _dockToolActEndColor = SerializableColor.FromColor(Color.Gray);
            _dockToolInActEndColor = SerializableColor.FromColor(Color.Silver);
            _FormFontColor = SerializableColor.FromColor(Color.Black);
            MenuImage = MenuStyle.Default;
            ToolStripImage = ToolStripStyle.Default;
        }

        /// <summary>
        /// Like Default(), this leaves the three grid colours as the previous preset or file set
        /// them.
        /// </summary>
        void Pink()
        {
            // Three-argument FromArgb gives full opacity, so A is stored as 255 here and in the
            // other presets.
            _FormBackColor = SerializableColor.FromColor(Color.FromArgb(240, 226, 241));
            _dockMain = SerializableColor.FromColor(Color.FromArgb(240, 226, 241));
            _dockDocActTextColor = SerializableColor.FromColor(Color.FromArgb(0, 0, 0));
            _dockDocInActTextColor = SerializableColor.FromColor(Color.FromArgb(0, 0, 0));
            _dockDocActEndColor = SerializableColor.FromColor(Color.FromArgb(128, 128, 255));
            _dockDocStripEndColor = SerializableColor.FromColor(Color.FromArgb(192, 192, 255));
            _dockDocInActEndColor = SerializableColor.FromColor(Color.FromArgb(101, 114, 139));
            _dockToolActEndColor = SerializableColor.FromColor(Color.FromArgb(255, 128, 255));
            _dockToolInActEndColor = SerializableColor.FromColor(Color.FromArgb(101, 114, 139));
            _FormFontColor = SerializableColor.FromColor(Color.FromArgb(0, 0, 0));
            MenuImage = MenuStyle.pink1;
            ToolStripImage = ToolStripStyle.pink;
        }

        /// <summary>
        /// Unlike Default and Pink, this also sets all three grid colours, with the grid background
        /// and row colour equal.
        /// </summary>
        void Theam3()
        {
            _FormBackColor = SerializableColor.FromColor(Color.FromArgb(232, 233, 240));
            _dockMain = SerializableColor.FromColor(Color.FromArgb(232, 233, 240));
            _dockDocActTextColor = SerializableColor.FromColor(Color.FromArgb(0, 0, 0));
            _dockDocInActTextColor = SerializableColor.FromColor(Color.FromArgb(0, 0, 0));
            _dockDocActEndColor = SerializableColor.FromColor(Color.FromArgb(210, 200, 195));
            _dockDocStripEndColor = SerializableColor.FromColor(Color.FromArgb(124, 120, 160));
            _dockDocInActEndColor = SerializableColor.FromColor(Color.FromArgb(221, 221, 234));
            _dockToolActEndColor = SerializableColor.FromColor(Color.FromArgb(124, 120, 160));
            _dockToolInActEndColor = SerializableColor.FromColor(Color.FromArgb(221, 221, 234));
            _FormFontColor = SerializableColor.FromColor(Color.FromArgb(0, 0, 0));
            MenuImage = MenuStyle.T5;
            ToolStripImage = ToolStripStyle.T5m;
            _GrideBackColor = SerializableColor.FromColor(Color.FromArgb(233, 233, 241));
            _GrideForeColor = SerializableColor.FromColor(Color.FromArgb(0, 0, 0));
            _GrideRowColor = SerializableColor.FromColor(Color.FromArgb(233, 233, 241));
        }

        /// <summary>
        /// The form text colour becomes white, while the grid keeps black text on its own
        /// background and row colour, which are equal.
        /// </summary>
        void Black()
        {
            _FormBackColor = SerializableColor.FromColor(Color.FromArgb(69, 69, 73));
            _dockMain = SerializableColor.FromColor(Color.FromArgb(69, 69, 73));
            _dockDocActEndColor = SerializableColor.FromColor(Color.FromArgb(61, 62, 71));
            _dockDocStripEndColor = SerializableColor.FromColor(Color.FromArgb(68, 73, 81));
            _dockDocInActEndColor = SerializableColor.FromColor(Color.FromArgb(212, 215, 221));
            _dockDocActTextColor = SerializableColor.FromColor(Color.FromArgb(0, 0, 0));
            _dockDocInActTextColor = SerializableColor.FromColor(Color.FromArgb(86, 86, 86));
            _dockToolActEndColor = SerializableColor.FromColor(Color.FromArgb(61, 62, 71));
            _dockToolInActEndColor = SerializableColor.FromColor(Color.FromArgb(68, 73, 81));
            _FormFontColor = SerializableColor.FromColor(Color.FromArgb(255, 255, 255));
            MenuImage = MenuStyle.MmBlackshade;
            ToolStripImage = ToolStripStyle.MmBlackshade;
            _GrideForeColor = SerializableColor.FromColor(Color.FromArgb(0, 0, 0));
            _GrideBackColor = SerializableColor.FromColor(Color.FromArgb(231, 234, 227));
            _GrideRowColor = SerializableColor.FromColor(Color.FromArgb(231, 234, 227));
        }

        /// <summary>
        /// The dock strip end colour equals the form background (235, 244, 255), and unlike the
        /// other presets the grid row colour differs from the grid background.
        /// </summary>
        void Polarized()
        {
            _FormBackColor = SerializableColor.FromColor(Color.FromArgb(235, 244, 255));
            _dockMain = SerializableColor.FromColor(Color.FromArgb(235, 244, 255));
            _dockDocActEndColor = SerializableColor.FromColor(Color.FromArgb(28, 100, 125));
            _dockDocStripEndColor = SerializableColor.FromColor(Color.FromArgb(235, 244, 255));
            _dockDocInActEndColor = SerializableColor.FromColor(Color.FromArgb(172, 173, 173));
            _dockDocActTextColor = SerializableColor.FromColor(Color.FromArgb(227, 255, 254));
            _dockDocInActTextColor = SerializableColor.FromColor(Color.FromArgb(86, 86, 86));
            _dockToolActEndColor = SerializableColor.FromColor(Color.FromArgb(79, 145, 171));
            _dockToolInActEndColor = SerializableColor.FromColor(Color.FromArgb(123, 124, 124));
            _FormFontColor = SerializableColor.FromColor(Color.Black);
            MenuImage = MenuStyle.Polarize;
            ToolStripImage = ToolStripStyle.PolarizeT;
            _GrideForeColor = SerializableColor.FromColor(Color.Black);
            _GrideBackColor = SerializableColor.FromColor(Color.FromArgb(235, 244, 255));
            _GrideRowColor = SerializableColor.FromColor(Color.FromArgb(240, 254, 255));
        }

        /// <summary>
        /// Walks the direct children of objform and styles each one by the first type test it
        /// matches. It recurses only into children that match no test but have children of their
        /// own. Every value comes from the prefrenceSettings argument; this instance serves only as
        /// the target of the check-box handler. The try covers the whole loop at each level, so an
        /// exception on one control stops the rest of that level, while a failure in a nested call
        /// ends only that subtree.
        /// </summary>
        public void FormStyle(Control objform, PrefrenceSettings prefrenceSettings)
        {
            try
            {
                // BackColor and ForeColor are ambient in WinForms, so any child that has no colour
                // of its own inherits these values.
                objform.BackColor = prefrenceSettings.FormBack;
                objform.ForeColor = prefrenceSettings.ForeColor;

                foreach (Control item in objform.Controls)
                {
                    if (item is global::IxleRix.IxleRix)
                    {
                        global::IxleRix.IxleRix btn = item as global::IxleRix.IxleRix;
                        // Set to Default before the switch so that pink, DarkBlue, Blue and
                        // Maroon, which have no case, end on the default image instead of keeping
                        // one from an earlier style.
                        btn.ButtonImage = global::IxleRix.BackImage.Default;
                        switch (prefrenceSettings.ToolStripImage)
                        {
                            case PrefrenceSettings.ToolStripStyle.Default:
                                btn.ButtonImage = global::IxleRix.BackImage.Default;
                                break;
                            // Only this case sets the button text colour and tiles the background
                            // image. It leaves FlatStyle unchanged, so the button keeps the flat
                            // style it already had.
                            case PrefrenceSettings.ToolStripStyle.T5m:
                                btn.ButtonImage = global::IxleRix.BackImage.theam3backcolor;
                                btn.BackgroundImageLayout = ImageLayout.Tile;
                                btn.ForeColor = prefrenceSettings.ForeColor;
                                btn.FlatAppearance.BorderSize = 1;
                                btn.FlatAppearance.BorderColor = Color.DarkGray;
                                btn.MouseHoverColor = global::IxleRix.HoverColor.theam3HoverColor;
                                break;
                            case PrefrenceSettings.ToolStripStyle.MmBlackshade:
                                btn.ButtonImage = global::IxleRix.BackImage.BlackbackColor;
                                btn.FlatStyle = FlatStyle.Flat;
                                btn.FlatAppearance.BorderSize = 1;
                                btn.FlatAppearance.BorderColor = Color.Black;
                                btn.MouseHoverColor = global::IxleRix.HoverColor.BlackHoverColor;
                                break;
                            case PrefrenceSettings.ToolStripStyle.PolarizeT:
                                btn.ButtonImage = global::IxleRix.BackImage.PolarizedbackColor;
                                btn.FlatStyle = FlatStyle.Flat;
                                btn.FlatAppearance.BorderSize = 0;
                                btn.FlatAppearance.BorderColor = Color.Black;
                                btn.MouseHoverColor = global::IxleRix.HoverColor.Polarized;
                                break;
                        }
                        btn.ResetButtonImage();
                    }
                    else if (item is Label)
                    {
                        Label lbl = item as Label;
                        lbl.ForeColor = prefrenceSettings.ForeColor;
                    }
                    else if (item is RichTextBox)
                    {
                        RichTextBox Rtf = item as RichTextBox;
                        Rtf.ForeColor = prefrenceSettings.ForeColor;
                        Rtf.BackColor = prefrenceSettings.FormBack;
                    }
                    else if (item is CheckBox)
                    {
                        CheckBox Chk = item as CheckBox;
                        Chk.ForeColor = prefrenceSettings.ForeColor;
                        // Only MmBlackshade and Polarize give check boxes images. For other menu
                        // styles the box gets only the text colour, and a box styled earlier keeps
                        // its image, flat look and handler.
                        switch (prefrenceSettings.MenuImage)
                        {
                            case MenuStyle.MmBlackshade:
                                Chk.AutoSize = true;
                                Chk.TextImageRelation = TextImageRelation.ImageBeforeText;
                                if (Chk.Checked)
                                {
                                    // The first image matches the current Checked state; the
                                    // CheckedChanged handler attached below keeps it in step after
                                    // that.
                                    Chk.Image = GlobalMethode.Base64ToImage(GlobalMethode.TheamBlackCheckBoxTrue);
                                }
                                else
                                {
                                    Chk.Image = GlobalMethode.Base64ToImage(GlobalMethode.TheamBlackSCheckBoxFalse);
                                }
                                // The Tag records which image pair the handler should use,
                                // compared by the enum member's name.
                                Chk.Tag = PrefrenceSettings.MenuStyle.MmBlackshade.ToString();
                                Chk.TextAlign = ContentAlignment.MiddleRight;
                                // With Appearance.Button no check glyph is drawn, so the image
                                // placed before the text stands in for the check state.
                                Chk.Appearance = Appearance.Button;
                                // Shifts the check box 3 px left and 4 px up the first time it is
                                // styled (it is not flat yet), so applying a theme again keeps it in place.
                                if (Chk.FlatStyle != FlatStyle.Flat)
                                    Chk.Location = new Point(Chk.Location.X - 3, Chk.Location.Y - 4);
                                Chk.FlatStyle = FlatStyle.Flat;
                                Chk.FlatAppearance.BorderSize = 0;
                                // Hover, press and checked back colours equal the normal back
                                // colour, so the box never changes colour with the mouse or its
                                // state, and only the image shows whether it is checked.
                                Chk.FlatAppearance.MouseOverBackColor = Chk.BackColor;
                                Chk.FlatAppearance.MouseDownBackColor = Chk.BackColor;
                                Chk.FlatAppearance.CheckedBackColor = Chk.BackColor;
                                Chk.AutoEllipsis = true;
                                Chk.ImageAlign = ContentAlignment.MiddleLeft;
                                Chk.CheckedChanged += new EventHandler(CustomCheckBoxImageTable_CheckedChanged);
                                break;
                            case MenuStyle.Polarize:
                                Chk.AutoSize = true;
                                Chk.TextImageRelation = TextImageRelation.ImageBeforeText;
                                if (Chk.Checked)
                                {
                                    Chk.Image = GlobalMethode.Base64ToImage(GlobalMethode.PolarizedCheckBoxChackedTrue);
                                }
                                else
                                {
                                    Chk.Image = GlobalMethode.Base64ToImage(GlobalMethode.PolarizedCheckBoxUnChackedFalse);
                                }
                                Chk.Tag = PrefrenceSettings.MenuStyle.Polarize.ToString();
                                Chk.TextAlign = ContentAlignment.MiddleRight;
                                Chk.Appearance = Appearance.Button;
                                if (Chk.FlatStyle != FlatStyle.Flat)
                                    Chk.Location = new Point(Chk.Location.X - 3, Chk.Location.Y - 4);
                                Chk.FlatStyle = FlatStyle.Flat;
                                Chk.FlatAppearance.BorderSize = 0;
                                Chk.FlatAppearance.MouseOverBackColor = Chk.BackColor;
                                Chk.FlatAppearance.MouseDownBackColor = Chk.BackColor;
                                Chk.FlatAppearance.CheckedBackColor = Chk.BackColor;
                                Chk.AutoEllipsis = true;
                                Chk.ImageAlign = ContentAlignment.MiddleLeft;
                                Chk.CheckedChanged += new EventHandler(CustomCheckBoxImageTable_CheckedChanged);

                                break;
                        }
                    }
                    else if (item is RadioButton)
                    { 
                        RadioButton rbtn=item as RadioButton;
                        rbtn.ForeColor = prefrenceSettings.ForeColor;
                        RadioButtonSettings.RadioButtonApply(item, prefrenceSettings);
                    }
                    else if (item is LinkLabel)
                    {
                        LinkLabel LblLink = item as LinkLabel;
                        // Changes the link colour only when a predefined theme is on and the black
                        // flag is set; otherwise the link keeps its own colours.
                        if (prefrenceSettings.ApplyPredefinedTheam)
                            if (prefrenceSettings.xBlack)
                                LblLink.ForeColor = prefrenceSettings.ForeColor;
                    }
                    else if (item is StatusStrip)
                    {

                        // StatusStrip and MenuStrip both derive from ToolStrip, so they must be
                        // tested before the ToolStrip branch to reach their own handlers.
                        StatusStrip StatusStp = item as StatusStrip;
                        StatusStp.BackColor = prefrenceSettings.FormBack;
                        StatusStripSetting.StatusstripApply(item, prefrenceSettings);
                    }
                    else if (item is MenuStrip)
                    {
                        MenuStripSetting.MenustripApply(item, prefrenceSettings);
                    }
                    else if (item is ToolStrip)
                    {
                        ToolStripSettings.ToolstripApply(item, prefrenceSettings);
                    }
                    else if (item is DockPanel)
                    {
                        // The dock panel is only redrawn here; this branch assigns it no colour.
                        DockPanel Dp = item as DockPanel;
                        Dp.Refresh();
                    }
                    else if (item is RalrevanDataGridView)
                    {
                        // ForeColor sets the text colour, BackgroundColor fills the area outside
                        // the cells, and DefaultCellStyle.BackColor colours the cells that set no
                        // style of their own.
                        RalrevanDataGridView Dgv = item as RalrevanDataGridView;
                        Dgv.ForeColor = prefrenceSettings.GrideForeColor;
                        Dgv.BackgroundColor = prefrenceSettings.GrideBackColor;
                        Dgv.DefaultCellStyle.BackColor = prefrenceSettings.GrideRowColor;

                    }
                    else if (item.Controls.Count > 0)
                    {
                        // Reached only when no earlier branch matched, so the children of matched
                        // controls, such as strips and grids, are never walked here.
                        FormStyle(item, prefrenceSettings);
                    }
                }
            }
            catch (Exception Excp)
            {
                WriteToErrorLogFile(MethodBase.GetCurrentMethod().Name + " :Error: " + Excp.Message + " : " + Excp.StackTrace);
            }
        }


        /// <summary>
        /// Needs sw, which only the constructor opens, so at least one instance must exist before
        /// the first call. The hh format is a 12-hour clock with no AM/PM, so 14:05:09.123 is
        /// written as 02:05:09.123.
        /// </summary>
        public static void WriteToErrorLogFile(string Message)
        {
            sw.WriteLine(DateTime.Now.ToString("hh:mm:ss.fff") + " >> " + Message);
        }

        /// <summary>
        /// Static, so one value serves all instances; it reaches the file through sMenuImage, and
        /// _ToolStripStyle below through sToolStripImage.
        /// </summary>
        [XmlIgnore]
        public static MenuStyle _MenuStyle = MenuStyle.Default;
        [XmlIgnore]
        public static ToolStripStyle _ToolStripStyle = ToolStripStyle.Default;

        /// <summary>
        /// Swaps a check box's image on each toggle and picks the image pair from the Tag that
        /// FormStyle set. The two tests are independent, and a Tag matching neither leaves the
        /// image alone.
        /// </summary>
        void CustomCheckBoxImageTable_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Tag.ToString() == PrefrenceSettings.MenuStyle.MmBlackshade.ToString())
            {
                if (((CheckBox)sender).Checked)
                {
                    ((CheckBox)sender).Image = GlobalMethode.Base64ToImage(GlobalMethode.TheamBlackCheckBoxTrue);
                }
                else
                {
                    ((CheckBox)sender).Image = GlobalMethode.Base64ToImage(GlobalMethode.TheamBlackSCheckBoxFalse);
                }
            }
            if (((CheckBox)sender).Tag.ToString() == PrefrenceSettings.MenuStyle.Polarize.ToString())
            {
                if (((CheckBox)sender).Checked)
                {
                    ((CheckBox)sender).Image = GlobalMethode.Base64ToImage(GlobalMethode.PolarizedCheckBoxChackedTrue);
                }
                else
                {
                    ((CheckBox)sender).Image = GlobalMethode.Base64ToImage(GlobalMethode.PolarizedCheckBoxUnChackedFalse);
                }
            }
        }

        #endregion
        // Thame selection


        [XmlIgnore]
        public static bool _default = false;

        /// <summary>
        /// The theme flags are static: XmlSerializer skips them, they reach the file only through
        /// the s-prefixed properties, and one load sets them for every instance.
        /// </summary>
        public static bool _Pink = false;

        public static bool _Theam3 = false;

        public static bool _ApplyPreTheam = false;

        public static bool _Black = false;

        public static bool _Polarized = false;

    }
}
