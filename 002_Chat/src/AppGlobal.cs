/*
 * Static fields shared across the chat program hold the running application type, the chatting
 * form and three data tables; the reference fields stay null until assigned.
 */
using System.Windows.Forms;
using System.Data;

namespace Chat
{
    public class AppGlobal
    {
        public enum ApplicationType
        {
            Client = 0,
            Manager = 1,
            MAdmin = 2,
            Exchange = 3,
            SAdmin = 4,
        }

        /// <summary>
        /// Defaults to Client, the zero value, until assigned.
        /// </summary>
        public static ApplicationType AType;
        public static FrmChatting frmChatting;

        public static DataTable dtMember;
        public static DataTable dtCtcl;
        public static DataTable dtClient;
    }
}
