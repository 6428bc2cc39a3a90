/*
 * Persists a login ID and a remember flag as XML in a Data folder beside the executable and reads
 * them back. SaveProfile serializes the whole object to the named file and ReadClientScriptFile
 * deserializes it, so both must be given the same FileName. The password property is left out of
 * the XML, so a loaded object always has an empty password. Read and write failures are written to
 * the error log instead of being thrown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Client_New.AppClass
{
    public class LogInSetting
    {
        private string _LoginID = "";
        private string _LoginPassword = "";
        private bool  _Remember_;

        [Description("LoginID")]
        [CategoryAttribute("Application Setting")]
        public string LoginID
        {
            get
            {
                return _LoginID;
            }
            set
            {
                _LoginID = value;
            }
        }
        /// <summary>
        /// Not written to the settings file, so the password is never stored in plain text.
        /// </summary>
        [Description("LoginPassword")]
        [CategoryAttribute("Application Setting")]
        [XmlIgnore]
        public string LoginPassword
        {
            get
            {
                return _LoginPassword;
            }
            set
            {
                _LoginPassword = value;
            }
        }

        /// <summary>
        /// Remember has no XmlIgnore, so unlike the password it is written to the file together
        /// with LoginID.
        /// </summary>
        public bool Remember
        {
            get
            {
                return this._Remember_;
            }
            set
            {
                this._Remember_ = value;
            }
        }

        /// <summary>
        /// Save Login Settings
        /// </summary>
        /// <param name="savedLoginDetails">LogInSetting class object to be saved</param>
        public static void SaveProfile(ref LogInSetting savedLoginDetails, string FileName)
        {
            try
            {

                // The Data folder is created first because StreamWriter cannot create missing
                // directories and would throw.
                if (!Directory.Exists(Application.StartupPath + "\\Data"))
                    Directory.CreateDirectory(Application.StartupPath + "\\Data");

                XmlSerializer oXmlSerialize = new XmlSerializer(typeof(LogInSetting));
                // StreamWriter opens in overwrite mode, so any earlier file with this name is
                // replaced, not appended to.
                StreamWriter oWrite = new StreamWriter(Application.StartupPath + "\\Data\\" + FileName);
                oXmlSerialize.Serialize(oWrite, savedLoginDetails);
                oWrite.Close();
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller gets no sign that saving
                // failed.
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        /// <summary>
        /// Read Saved Login Settings
        /// </summary>
        public static LogInSetting ReadClientScriptFile(string FileName)
        {
            // Stays null if deserialization throws, so an unreadable file yields null while a
            // missing file yields a new default object; callers must handle both.
            LogInSetting savedLoginDetails = null;

            if (!Directory.Exists(Application.StartupPath + "\\Data"))
                Directory.CreateDirectory(Application.StartupPath + "\\Data");

            //If Login Settings File Exists Then 
            if (File.Exists(Application.StartupPath + "\\Data\\" + FileName))
            {

                //Read Data From Xml File To Settings Class
                FileStream oFs = new FileStream(Application.StartupPath + "\\Data\\" + FileName, FileMode.Open);

                try
                {
                    XmlSerializer pXmlSerialize = new XmlSerializer(typeof(LogInSetting));
                    savedLoginDetails = (LogInSetting)pXmlSerialize.Deserialize(oFs);
                    oFs.Close();

                }
                catch (Exception ex)
                {
                    // The stream is closed before logging so a failed read does not leave the file
                    // open and locked for a later save.
                    oFs.Close();
                    LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
                }
                return savedLoginDetails;
            }
            //The Login Settings File Does not Exist, Return Default Settings
            else
            {
                // A fresh object has an empty ID, an empty password and Remember set to false.
                return new LogInSetting();
            }
        }
    }
}
