/*
 * Runs one chat window whose layout and addressing options depend on the application type passed
 * to the constructor, which stores it in AppGlobal.AType for SetDesigner to read when the form
 * loads. Incoming and outgoing lines are appended to the read-only upper box by ReceiveMsgProcess
 * and SendMsgProcess, which switch to the UI thread when called from another thread. The radio
 * buttons pick the kind of recipient and enable the matching combo boxes. The Bind methods fill
 * those combos from the shared AppGlobal tables, and choosing a member or CTCL narrows the next
 * combo through DataView row filters. GetChatPacet then reads the checked radio and the combo
 * selections into a ChatMessage packet. Many methods wrap their work in try blocks that discard
 * any exception, so a failure stops the work where it was thrown without any report.
 */
namespace Chat
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    using ZALVIVEL;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// Frm chatting.
    /// </summary>
    public class FrmChatting : System.Windows.Forms.Form
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="atype">
        /// The atype.
        /// </param>
        public FrmChatting(AppGlobal.ApplicationType atype)
        {
            // Must run first: it creates every control that the event wiring below uses. It also
            // sets Text to "Chatting Box", which the assignment further down then replaces.
            InitializeComponent();

            // Any exception here is discarded, so a failure part way through leaves the later
            // handlers unwired and the fonts null.
            try
            {
                // Events
                this.Load += new System.EventHandler(this.frmChatting_Load);
                // Closing clears AppGlobal.frmChatting. Load runs SetDesigner, which reads the
                // AType stored just below, so that value is in place before the form is first
                // shown.
                this.Closing += new CancelEventHandler(this.frmChatting_Closing);

                // Application start type
                AppGlobal.AType = atype;

                // Checked Changed Event For Radio Button Send Member, CTCL, Client
                this.rdSendClient.CheckedChanged += new System.EventHandler(this.rdSendClient_CheckedChanged);
                // CheckedChanged is raised both when a radio becomes checked and when it is
                // cleared, and none of these handlers tests Checked, so each one runs in both
                // cases.
                this.rdSendCtcl.CheckedChanged += new EventHandler(this.rdSendCtcl_CheckedChanged);
                this.rdSendExhcange.CheckedChanged += new EventHandler(this.rdSendExhcange_CheckedChanged);
                this.rdSendMember.CheckedChanged += new EventHandler(this.rdSendMember_CheckedChanged);

                // GotFocus & LostFocus Event For Sending Message TextBox
                this.txtSendingMessage.GotFocus += new System.EventHandler(this.txtSendingMessage_GotFocus);
                // Together the two focus handlers show a gray placeholder while the box is empty
                // and unfocused, and remove it when the user enters the box.
                this.txtSendingMessage.LostFocus += new System.EventHandler(this.txtSendingMessage_LostFocus);

                // MouseCLick Event For Receiving Message TextBox
                this.txtReceiveMessage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtReceiveMessage_MouseClick);

                // inner Control Events For Receving Message context menu
                this.wrapTextToolStripMenuItem.Click += new EventHandler(this.wrapTextToolStripMenuItem_Click);
                this.clearToolStripMenuItem.Click += new EventHandler(this.clearToolStripMenuItem_Click);
                // KeyDown reaches the form before the focused control because InitializeComponent
                // sets KeyPreview, so Escape closes the window from any field.
                this.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmChatting_KeyDown);
                // The title becomes the enum member name, for example Manager for
                // ApplicationType.Manager.
                this.Text = Convert.ToString(atype);
                // Bold and regular 9-point fonts, used by the two message methods for the name
                // part and the text part of each line; Dispose releases them.
                Fromto = new Font(FontFamily.GenericSansSerif, 9.0f, FontStyle.Bold);
                Fntmsg = new Font(FontFamily.GenericSansSerif, 9.0f, FontStyle.Regular);

            }
            catch (Exception ex)
            {
                // Do Nothing 
            }
        }
        /// <summary>
        /// Font for the sender or recipient name at the start of each chat line; it is created in
        /// the constructor and disposed together with Fntmsg.
        /// </summary>
        public System.Drawing.Font Fromto;
        /// <summary>
        /// Font for the message text that follows the name on each chat line.
        /// </summary>
        public System.Drawing.Font Fntmsg;
        /// <summary>
        /// Closes the window on Escape, which raises the Closing handler that clears
        /// AppGlobal.frmChatting.
        /// </summary>
        void FrmChatting_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
        }
        #region Form event methods
        /// <summary>
        /// Form Closing Event.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void frmChatting_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing drops the reference held by AppGlobal; the fonts go when the form is disposed.
            AppGlobal.frmChatting = null;
        }

        /// <summary>
        /// Form Load.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void frmChatting_Load(object sender, System.EventArgs e)
        {
            // Set Designer
            this.SetDesigner();
        }

        #endregion

        /// <summary>
        /// The clear tool strip menu item_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Empties the visible history; later messages are appended to the now empty box.
            txtReceiveMessage.Clear();
        }

        /// <summary>
        /// The wrap text tool strip menu item_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void wrapTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CheckOnClick flips Checked before Click is raised, so this handler reads the new
            // state. The item starts checked, so the first click turns wrapping off.
            if (this.wrapTextToolStripMenuItem.Checked)
                this.txtReceiveMessage.WordWrap = true;
            else
                this.txtReceiveMessage.WordWrap = false;
        }

        #region Object methods Event
        /// <summary>
        /// The txt receive message_ mouse click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void txtReceiveMessage_MouseClick(object sender, MouseEventArgs e)
        {
            // Control.MousePosition is in screen coordinates, which is what Show(Point) expects,
            // so the menu opens at the cursor.
            if (e.Button == MouseButtons.Right)
            {
                cmsTxtRes.Show(Control.MousePosition);
            }
        }

        #region TextBox event methods
        /// <summary>
        /// The txt sending message_ lost focus.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void txtSendingMessage_LostFocus(object sender, EventArgs e)
        {
            // Trim makes whitespace-only input count as empty, so a box holding only spaces is
            // also replaced by the placeholder.
            if (string.IsNullOrEmpty(this.txtSendingMessage.Text.Trim()))
            {
                this.txtSendingMessage.Text = "Write Chat Message";
                this.txtSendingMessage.ForeColor = Color.LightGray;
            }
        }

        /// <summary>
        /// The txt sending message_ got focus.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void txtSendingMessage_GotFocus(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtSendingMessage.Text.Trim()))
            {
                // Contains, not equality, decides the case: any text that includes the placeholder
                // phrase is cleared on focus, while user text without it is kept as typed.
                if (this.txtSendingMessage.Text.Contains("Write Chat Message"))
                {
                    this.txtSendingMessage.Clear();
                    // Black restores the normal text colour for typing; LostFocus sets it back to
                    // light gray only when the box is left empty.
                    this.txtSendingMessage.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// The rd send member_ checked changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void rdSendMember_CheckedChanged(object sender, EventArgs e)
        {
            // Member mode makes only the member list editable; btnSend and btnSendAll keep
            // whatever state an earlier handler left them in.
            this.cmbMember.Enabled = true;
            this.cmbCtcl.Enabled = false;
            this.cmbClient.Enabled = false;
        }

        /// <summary>
        /// The rd send exhcange_ checked changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void rdSendExhcange_CheckedChanged(object sender, EventArgs e)
        {
            // Exchange mode needs no IDs, so all three lists are disabled and only the single Send
            // stays available; GetChatPacet then sets Sendto to Exchange.
            this.cmbMember.Enabled = false;
            this.cmbCtcl.Enabled = false;
            this.cmbClient.Enabled = false;
            this.btnSendAll.Enabled = false;
            this.btnSend.Enabled = true;
        }

        /// <summary>
        /// The rd send ctcl_ checked changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void rdSendCtcl_CheckedChanged(object sender, EventArgs e)
        {
            // CTCL mode uses the member and CTCL selections; the client list stays off.
            this.cmbMember.Enabled = true;
            this.cmbCtcl.Enabled = true;
            this.cmbClient.Enabled = false;
        }

        /// <summary>
        /// The rd send client_ checked changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void rdSendClient_CheckedChanged(object sender, EventArgs e)
        {
            // Client mode enables all three lists and both buttons, which undoes the Send All lock
            // that Exchange mode applies.
            this.cmbMember.Enabled = true;
            this.cmbCtcl.Enabled = true;
            this.cmbClient.Enabled = true;
            this.btnSendAll.Enabled = true;
            this.btnSend.Enabled = true;
        }
        #endregion

        #region Combo Box event methods
        /// <summary>
        /// The cmb member_ selected index changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void cmbMember_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Skips the refill when the member list is empty, since there is no member to
                // filter by.
                if (this.cmbMember.Items.Count > 0)
                {
                    DataView dvCtcl = new DataView(AppGlobal.dtCtcl);
                    // Single quotes are doubled because RowFilter uses quoted string literals; a
                    // member ID AB'1 becomes MemberID='AB''1' instead of ending the literal early.
                    dvCtcl.RowFilter = "MemberID='" + this.cmbMember.Text.Trim().Replace("'", "''") + "'";
                    // ToTable with distinct set to true keeps one row per CtclID, so a CTCL listed
                    // several times under the member appears once. Replacing the DataSource
                    // changes cmbCtcl's selection, which can raise its SelectedIndexChanged and so
                    // refill the client list.
                    this.cmbCtcl.DataSource = dvCtcl.ToTable(true, "CtclID");
                    this.cmbCtcl.DisplayMember = "CtclID";
                    this.cmbCtcl.ValueMember = "CtclID";
                }
            }
            catch (Exception ex)
            {
                // Do Nothing
            }
        }

        /// <summary>
        /// The cmb ctcl_ selected index changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void cmbCtcl_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // At least one CTCL must be in the list before a client filter is built.
                if (this.cmbCtcl.Items.Count > 0)
                {
                    string filter = string.Empty;

                    DataView dvClient = new DataView(AppGlobal.dtClient);
                    // Filters on both IDs, with quotes doubled as in the member handler; for
                    // member M1 and CTCL C1 the filter is MemberID='M1' AND CtclID='C1'.
                    if (!string.IsNullOrEmpty(this.cmbMember.Text))
                        filter = "MemberID='" + this.cmbMember.Text.Trim().Replace("'", "''") + "' AND CtclID='" + this.cmbCtcl.Text.Trim().Replace("'", "''") + "'";
                    // When the member text is empty the filter stays an empty string, which
                    // excludes no rows, so every client in AppGlobal.dtClient is listed.
                    dvClient.RowFilter = filter;
                    // Keeps distinct ClientIDs only; a client that appears in several matching
                    // rows is listed once.
                    this.cmbClient.DataSource = dvClient.ToTable(true, "ClientID");
                    this.cmbClient.DisplayMember = "ClientID";
                    this.cmbClient.ValueMember = "ClientID";
                }
            }
            catch (Exception ex)
            {
                // Do Nothing
            }
        }

        /// <summary>
        /// The cmb client_ selected index changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void cmbClient_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion
        #endregion

        #region Receiving & Sending Message Methods
        /// <summary>
        /// The show receive message processs.
        /// </summary>
        /// <param name="msg">
        /// The msg.
        /// </param>
        /// <param name="from">
        /// The from.
        /// </param>
        public void ReceiveMsgProcess(string msg, string from)
        {
            // Controls may be touched only on the thread that created them, so a call from another
            // thread is run synchronously on the UI thread through Invoke. Both branches do the
            // same appending.
            if (this.InvokeRequired)
            {
                this.Invoke(
                            (MethodInvoker)delegate
                            {
                                try
                                {
                                    // Selecting from the end of the text gives an empty selection
                                    // at the end, and formatting set on it applies to the text
                                    // inserted next. The length argument runs past the end and
                                    // does not change where the insert lands.
                                    this.txtReceiveMessage.Select(this.txtReceiveMessage.Text.Length, from.Length);
                                    this.txtReceiveMessage.SelectionStart =
                                        this.txtReceiveMessage.Text.Length;
                                    this.txtReceiveMessage.SelectionColor = Color.Red;
                                    this.txtReceiveMessage.SelectionFont = Fromto;
                                    // Assigning SelectedText inserts the name at the end in red,
                                    // using the bold Fromto font.
                                    this.txtReceiveMessage.SelectedText = from;

                                    // The selection is moved to the new end so that the message
                                    // follows the name.
                                    this.txtReceiveMessage.Select(this.txtReceiveMessage.Text.Length, msg.Length);
                                    this.txtReceiveMessage.SelectionStart =
                                        this.txtReceiveMessage.Text.Length;
                                    this.txtReceiveMessage.SelectionColor = Color.Black;
                                    this.txtReceiveMessage.SelectionFont = Fntmsg;
                                    // Example: from M1 and msg hi append the line M1 : hi, with M1
                                    // red and bold and the rest black and regular. A null from
                                    // throws on Length before anything is added; a null msg throws
                                    // after the name is appended, which leaves the name without
                                    // separator or line break.
                                    this.txtReceiveMessage.SelectedText = " : " + msg + Environment.NewLine;
                                }
                                catch (Exception ex)
                                {
                                    // Do Nothing
                                }
                            });
            }
            else
            {
                try
                {
                    // Same appending as in the invoked branch, for calls that are already on the
                    // UI thread.
                    this.txtReceiveMessage.Select(this.txtReceiveMessage.Text.Length, from.Length);
                    this.txtReceiveMessage.SelectionStart = this.txtReceiveMessage.Text.Length; 
                    this.txtReceiveMessage.SelectionColor = Color.Red;
                    this.txtReceiveMessage.SelectionFont =Fromto;
                    this.txtReceiveMessage.SelectedText = from;

                    this.txtReceiveMessage.Select(this.txtReceiveMessage.Text.Length, msg.Length);
                    this.txtReceiveMessage.SelectionStart = this.txtReceiveMessage.Text.Length;
                    this.txtReceiveMessage.SelectionColor = Color.Black;
                    this.txtReceiveMessage.SelectionFont = Fntmsg;
                    this.txtReceiveMessage.SelectedText = " : " + msg + Environment.NewLine;
                }
                catch (Exception ex)
                {
                    // Do Nothing
                }
            }
        }

        /// <summary>
        /// The show sending message processs.
        /// </summary>
        /// <param name="msg">
        /// The msg.
        /// </param>
        /// <param name="to">
        /// The to.
        /// </param>
        public void SendMsgProcess(string msg, string to)
        {
            // Mirrors ReceiveMsgProcess, switching to the UI thread when needed; the only
            // difference is the blue label, which sets sent lines apart from the red received
            // ones.
            if (this.InvokeRequired)
            {
                this.Invoke(
                            (MethodInvoker)delegate
                            {
                                try
                                {
                                    this.txtReceiveMessage.Select(this.txtReceiveMessage.Text.Length, to.Length);
                                    this.txtReceiveMessage.SelectionStart =
                                        this.txtReceiveMessage.Text.Length;
                                    this.txtReceiveMessage.SelectionColor = Color.Blue;
                                    this.txtReceiveMessage.SelectionFont = Fromto;
                                    // The recipient label goes in blue bold and the text in black
                                    // regular, so to C1 with msg ok gives the line C1 : ok.
                                    this.txtReceiveMessage.SelectedText = to;

                                    this.txtReceiveMessage.Select(this.txtReceiveMessage.Text.Length, msg.Length);
                                    this.txtReceiveMessage.SelectionStart =
                                        this.txtReceiveMessage.Text.Length;
                                    this.txtReceiveMessage.SelectionColor = Color.Black;
                                    this.txtReceiveMessage.SelectionFont = Fntmsg;
                                    this.txtReceiveMessage.SelectedText = " : " + msg + Environment.NewLine;
                                }
                                catch (Exception ex)
                                {
                                    // Do Nothing
                                }
                            });
            }
            else
            {
                try
                {
                    this.txtReceiveMessage.Select(this.txtReceiveMessage.Text.Length, to.Length);
                    this.txtReceiveMessage.SelectionStart = this.txtReceiveMessage.Text.Length;
                    this.txtReceiveMessage.SelectionColor = Color.Blue;
                    this.txtReceiveMessage.SelectionFont = Fromto;
                    this.txtReceiveMessage.SelectedText = to;

                    this.txtReceiveMessage.Select(this.txtReceiveMessage.Text.Length, msg.Length);
                    this.txtReceiveMessage.SelectionStart = this.txtReceiveMessage.Text.Length;
                    this.txtReceiveMessage.SelectionColor = Color.Black;
                    this.txtReceiveMessage.SelectionFont = Fntmsg;
                    this.txtReceiveMessage.SelectedText = " : " + msg + Environment.NewLine;
                }
                catch (Exception ex)
                {
                    // Do Nothing
                }
            }
        }

        /// <summary>
        /// The set default.
        /// </summary>
        public void SetDefault()
        {
            try
            {
                // Puts back the placeholder and gray colour that the form starts with, whatever
                // the box holds and whether or not it has focus.
                this.txtSendingMessage.Text = "Write Chat Message";
                this.txtSendingMessage.ForeColor = Color.LightGray;
            }
            catch (Exception e)
            {
                // Do Nothing
            }
        }
        #endregion

        #region Combo Box Methods
        /// <summary>
        /// The set designer.
        /// </summary>
        private void SetDesigner()
        {
            try
            {
                // AType was set in the constructor before Load called this method; a value that
                // matches no case leaves the InitializeComponent layout untouched.
                switch (AppGlobal.AType)
                {
                    // Client mode shows only the Exchange and CTCL radios and Send, with no ID
                    // lists and a shorter window.
                    case AppGlobal.ApplicationType.Client:

                        // CLIENT
                        this.cmbClient.Enabled = false;
                        this.cmbClient.Visible = false;
                        this.rdSendClient.Visible = false;
                        this.rdSendClient.Enabled = false;

                        // The CTCL radio stays usable even though its lists are hidden, so a
                        // CTCL-addressed packet from this mode carries IDs only if the hidden
                        // combos hold a selection.
                        this.cmbCtcl.Enabled = false;
                        this.cmbCtcl.Visible = false;
                        this.rdSendCtcl.Enabled = true;
                        this.rdSendCtcl.Visible = true;

                        this.cmbMember.Enabled = false;
                        this.cmbMember.Visible = false;
                        this.rdSendMember.Enabled = false;
                        this.rdSendMember.Visible = false;

                        this.rdSendExhcange.Enabled = true;
                        this.rdSendExhcange.Visible = true;

                        this.btnSend.Enabled = true;
                        this.btnSend.Visible = true;

                        this.btnSendAll.Enabled = false;
                        this.btnSendAll.Visible = false;

                        // Places the three visible controls in one row, because the hidden ones
                        // would otherwise leave gaps.
                        this.rdSendExhcange.Location = new System.Drawing.Point(204, 18);
                        this.rdSendCtcl.Location = new System.Drawing.Point(311, 18);
                        this.btnSend.Location = new System.Drawing.Point(391, 15);

                        // A client height of 319, 23 less than the 342 set in InitializeComponent,
                        // shortens the window because only one row of controls is shown.
                        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                        this.ClientSize = new System.Drawing.Size(462, 319);
                        break;
                    // Manager mode shows the Exchange and Client radios, the client list and both
                    // buttons; the member and CTCL lists stay hidden.
                    case AppGlobal.ApplicationType.Manager:
                        // MANAGER
                        this.cmbClient.Enabled = false;
                        this.cmbClient.Visible = true;
                        this.rdSendClient.Visible = true;
                        this.rdSendClient.Enabled = true;

                        this.cmbCtcl.Enabled = false;
                        this.cmbCtcl.Visible = false;
                        this.rdSendCtcl.Enabled = false;
                        this.rdSendCtcl.Visible = false;

                        this.cmbMember.Enabled = false;
                        this.cmbMember.Visible = false;
                        this.rdSendMember.Enabled = false;
                        this.rdSendMember.Visible = false;

                        this.rdSendExhcange.Enabled = true;
                        this.rdSendExhcange.Visible = true;

                        this.btnSend.Enabled = true;
                        this.btnSend.Visible = true;

                        this.btnSendAll.Enabled = true;
                        this.btnSendAll.Visible = true;
                        this.cmbClient.Location = new System.Drawing.Point(249, 16);
                        this.rdSendExhcange.Location = new System.Drawing.Point(61, 17);
                        this.rdSendClient.Location = new System.Drawing.Point(167, 17);
                        this.btnSend.Location = new System.Drawing.Point(331, 15);
                        this.btnSendAll.Location = new System.Drawing.Point(391, 15);
                        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                        this.ClientSize = new System.Drawing.Size(462, 319);
                        break;
                    // Member admin uses exactly the same visibility, enabled states, positions and
                    // size as Manager.
                    case AppGlobal.ApplicationType.MAdmin:
                        // MEMBER ADMIN
                        this.cmbClient.Enabled = false;
                        this.cmbClient.Visible = true;
                        this.rdSendClient.Visible = true;
                        this.rdSendClient.Enabled = true;

                        this.cmbCtcl.Enabled = false;
                        this.cmbCtcl.Visible = false;
                        this.rdSendCtcl.Enabled = false;
                        this.rdSendCtcl.Visible = false;

                        this.cmbMember.Enabled = false;
                        this.cmbMember.Visible = false;
                        this.rdSendMember.Enabled = false;
                        this.rdSendMember.Visible = false;

                        this.rdSendExhcange.Enabled = true;
                        this.rdSendExhcange.Visible = true;

                        this.btnSend.Enabled = true;
                        this.btnSend.Visible = true;

                        this.btnSendAll.Enabled = true;
                        this.btnSendAll.Visible = true;
                        this.cmbClient.Location = new System.Drawing.Point(249, 16);
                        this.rdSendExhcange.Location = new System.Drawing.Point(61, 17);
                        this.rdSendClient.Location = new System.Drawing.Point(167, 17);
                        this.btnSend.Location = new System.Drawing.Point(331, 15);
                        this.btnSendAll.Location = new System.Drawing.Point(391, 15);
                        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                        this.ClientSize = new System.Drawing.Size(462, 319);
                        break;
                    // Exchange mode shows the full member, CTCL and client chain but hides the
                    // Exchange radio, and the window keeps its 342 height for two rows of
                    // controls.
                    case AppGlobal.ApplicationType.Exchange:
                        // Exchange
                        this.cmbClient.Enabled = false;
                        this.cmbClient.Visible = true;
                        this.rdSendClient.Visible = true;
                        this.rdSendClient.Enabled = true;

                        this.cmbCtcl.Enabled = false;
                        this.cmbCtcl.Visible = true;
                        this.rdSendCtcl.Enabled = true;
                        this.rdSendCtcl.Visible = true;

                        // Unlike super admin, the member list here is enabled before any radio is
                        // chosen.
                        this.cmbMember.Enabled = true;
                        this.cmbMember.Visible = true;
                        this.rdSendMember.Enabled = true;
                        this.rdSendMember.Visible = true;

                        this.rdSendExhcange.Enabled = false;
                        this.rdSendExhcange.Visible = false;

                        this.btnSend.Enabled = true;
                        this.btnSend.Visible = true;

                        this.btnSendAll.Enabled = true;
                        this.btnSendAll.Visible = true;
                        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                        this.ClientSize = new System.Drawing.Size(462, 342);
                        this.btnSendAll.Location = new System.Drawing.Point(388, 38);
                        this.btnSend.Location = new System.Drawing.Point(388, 12);
                        this.cmbClient.Location = new System.Drawing.Point(302, 40);
                        this.cmbCtcl.Location = new System.Drawing.Point(196, 40);
                        this.cmbMember.Location = new System.Drawing.Point(90, 40);
                        this.rdSendClient.Location = new System.Drawing.Point(302, 14);
                        this.rdSendCtcl.Location = new System.Drawing.Point(196, 15);
                        this.rdSendMember.Location = new System.Drawing.Point(90, 17);
                        break;
                    // Super admin uses the Exchange layout, except that the member list starts
                    // disabled until the member, CTCL or client radio is clicked.
                    case AppGlobal.ApplicationType.SAdmin:
                        // SUPER ADMIN
                        this.cmbClient.Enabled = false;
                        this.cmbClient.Visible = true;
                        this.rdSendClient.Visible = true;
                        this.rdSendClient.Enabled = true;

                        this.cmbCtcl.Enabled = false;
                        this.cmbCtcl.Visible = true;
                        this.rdSendCtcl.Enabled = true;
                        this.rdSendCtcl.Visible = true;                        

                        this.cmbMember.Enabled = false;
                        this.cmbMember.Visible = true;
                        this.rdSendMember.Enabled = true;
                        this.rdSendMember.Visible = true;

                        this.rdSendExhcange.Enabled = false;
                        this.rdSendExhcange.Visible = false;

                        this.btnSend.Enabled = true;
                        this.btnSend.Visible = true;

                        this.btnSendAll.Enabled = true;
                        this.btnSendAll.Visible = true;
                        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                        this.ClientSize = new System.Drawing.Size(462, 342);
                        this.btnSendAll.Location = new System.Drawing.Point(388, 38);
                        this.btnSend.Location = new System.Drawing.Point(388, 12);
                        this.cmbClient.Location = new System.Drawing.Point(302, 40);
                        this.cmbCtcl.Location = new System.Drawing.Point(196, 40);
                        this.cmbMember.Location = new System.Drawing.Point(90, 40);
                        this.rdSendClient.Location = new System.Drawing.Point(302, 14);
                        this.rdSendCtcl.Location = new System.Drawing.Point(196, 15);
                        this.rdSendMember.Location = new System.Drawing.Point(90, 17);
                        break;                    
                }
            }
            catch (Exception e)
            {
                // Do Nothing
            }
        }
        #endregion

        #region Class methods

        /// <summary>
        /// The get chat packet.
        /// </summary>
        /// <param name="from">
        /// The from.
        /// </param>
        /// <param name="msg">
        /// The msg.
        /// </param>
        /// <param name="IsAll">
        /// The is all.
        /// </param>
        /// <returns>
        /// CTS Packet type of Chat Message
        /// </returns>
        public ZALVIVEL.CTSPackets.ChatMessage GetChatPacet(string from, string msg, bool IsAll)
        {
            try
            {
                // Stays empty when no radio is checked, or when Member is checked with no member
                // selected; it is sent trimmed.
                string sendto = string.Empty;
                ZALVIVEL.CTSPackets.ChatMessage chatMessage = new ZALVIVEL.CTSPackets.ChatMessage();

                // The radios share groupBox1, so normally only one is checked and only one of
                // these blocks sets the recipient fields.
                if (this.rdSendExhcange.Checked)
                {
                    sendto = "Exchange";
                }

                if (this.rdSendMember.Checked)
                {
                    // Member mode requires a selection: with none, no ID is set and Sendto stays
                    // empty. IsAll replaces the chosen member with All.
                    if (this.cmbMember != null && this.cmbMember.SelectedIndex >= 0)
                    {
                        chatMessage.MemberID = this.cmbMember.Text;
                        sendto = "Member";

                        // Send To All Member ID
                        if (IsAll)
                        {
                            chatMessage.MemberID = "All";
                        }
                    }
                }

                // CTCL mode always sets Sendto to Ctcl and copies each ID only if its list has a
                // selection; for member M1 and CTCL C1 the packet carries M1 and C1, or All and
                // All when IsAll is true.
                if (this.rdSendCtcl.Checked)
                {
                    if (this.cmbMember != null && this.cmbMember.SelectedIndex >= 0)
                        chatMessage.MemberID = this.cmbMember.Text;
                    if (this.cmbCtcl != null && this.cmbCtcl.SelectedIndex >= 0)
                        chatMessage.CtclID = this.cmbCtcl.Text;
                    sendto = "Ctcl";

                    if (IsAll)
                    {
                        chatMessage.MemberID = "All";
                        chatMessage.CtclID = "All";
                    }
                }

                // Client mode copies all three IDs the same way and uses the Sendto value
                // ClientID; IsAll sets every ID to All.
                if (this.rdSendClient.Checked)
                {
                    if (this.cmbMember != null && this.cmbMember.SelectedIndex >= 0)
                        chatMessage.MemberID = this.cmbMember.Text;
                    if (this.cmbCtcl != null && this.cmbCtcl.SelectedIndex >= 0)
                        chatMessage.CtclID = this.cmbCtcl.Text;
                    if (this.cmbClient != null && this.cmbClient.SelectedIndex >= 0)
                        chatMessage.ClientID = this.cmbClient.Text;
                    sendto = "ClientID";
                    if (IsAll)
                    {
                        chatMessage.MemberID = "All";
                        chatMessage.CtclID = "All";
                        chatMessage.ClientID = "All";
                    }
                }

                chatMessage.Sendto = sendto.Trim();
                // A null from or msg throws here, and the catch returns a blank packet.
                chatMessage.From = from.Trim();
                chatMessage.message = msg.Trim();
                // The header carries the chat transaction code and Marshal.SizeOf of the packet,
                // which is the unmanaged size of its type, so it does not vary with the message
                // length.
                chatMessage.MsgHeader = ZALVIVEL.CTSUtils.GetHeader(CTSTransCode.ChatMessage,
                                                                    Marshal.SizeOf(chatMessage));

                return chatMessage;
            }
            catch (Exception ex)
            {
                // On failure the caller gets a newly constructed ChatMessage that none of the
                // steps above has filled, instead of an exception.
                return new ZALVIVEL.CTSPackets.ChatMessage();
            }
        }

        /// <summary>
        /// The bind member combo.
        /// </summary>
        public void BindMemberCombo()
        {
            try
            {
                // Leaves the list unchanged when the table is missing or has no rows.
                if (AppGlobal.dtMember != null)
                {
                    if (AppGlobal.dtMember.Rows.Count > 0)
                    {
                        // DefaultView.ToTable(true, ...) gives distinct member IDs and honours any
                        // sort or filter set on the table's default view.
                        this.cmbMember.DataSource = AppGlobal.dtMember.DefaultView.ToTable(true, "MemberID");
                        this.cmbMember.DisplayMember = "MemberID";
                        this.cmbMember.ValueMember = "MemberID";
                        // The handler is subscribed after DataSource is set, so the first binding
                        // does not run it. Each further call adds another subscription, and the
                        // handler then runs once per subscription.
                        this.cmbMember.SelectedIndexChanged += new EventHandler(this.cmbMember_SelectedIndexChanged);
                    }
                }
            }
            catch (Exception ex)
            {
                // Do Nothing
            }
        }

        /// <summary>
        /// The bind ctcl combo.
        /// </summary>
        public void BindCtclCombo()
        {
            try
            {
                if (AppGlobal.dtCtcl != null)
                {
                    if (AppGlobal.dtCtcl.Rows.Count > 0)
                    {
                        // Lists every distinct CTCL at first; cmbMember_SelectedIndexChanged later
                        // replaces this DataSource with the CTCLs of the chosen member.
                        this.cmbCtcl.DataSource = AppGlobal.dtCtcl.DefaultView.ToTable(true, "CtclID");
                        this.cmbCtcl.DisplayMember = "CtclID";
                        this.cmbCtcl.ValueMember = "CtclID";
                        // cmbCtcl_SelectedIndexChanged, which builds the client filter, runs only
                        // after this method has been called.
                        this.cmbCtcl.SelectedIndexChanged += new EventHandler(this.cmbCtcl_SelectedIndexChanged);
                    }
                }
            }
            catch (Exception ex)
            {
                // Do Nothing
            }
        }

        /// <summary>
        /// The bind client combo.
        /// </summary>
        public void BindClientCombo()
        {
            try
            {
                if (AppGlobal.dtClient != null)
                {
                    if (AppGlobal.dtClient.Rows.Count > 0)
                    {
                        this.cmbClient.DataSource = AppGlobal.dtClient.DefaultView.ToTable(true, "ClientID");
                        this.cmbClient.DisplayMember = "ClientID";
                        this.cmbClient.ValueMember = "ClientID";
                        // The client handler attached here has an empty body, so choosing a client
                        // changes nothing else.
                        this.cmbClient.SelectedIndexChanged += new EventHandler(this.cmbClient_SelectedIndexChanged);
                    }
                }
            }
            catch (Exception ex)
            {
                // Do Nothing
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Stacks the history box, the input box and the control group in three rows with absolute
        /// heights of 201, 69 and 8.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Read-only history box; on this form, text reaches it through the two message methods and
        /// is removed through the Clear menu item.
        /// </summary>
        public System.Windows.Forms.RichTextBox txtReceiveMessage;
        /// <summary>
        /// Input box that starts with the gray placeholder and accepts at most 999 characters.
        /// </summary>
        public System.Windows.Forms.RichTextBox txtSendingMessage;
        /// <summary>
        /// Visible only in layouts that allow sending to all; Exchange radio mode disables it.
        /// </summary>
        public System.Windows.Forms.Button btnSendAll;
        public System.Windows.Forms.Button btnSend;
        public System.Windows.Forms.ComboBox cmbClient;
        public System.Windows.Forms.ComboBox cmbCtcl;
        public System.Windows.Forms.ComboBox cmbMember;
        public System.Windows.Forms.RadioButton rdSendClient;
        public System.Windows.Forms.RadioButton rdSendCtcl;
        public System.Windows.Forms.RadioButton rdSendMember;
        /// <summary>
        /// Created with the components container, so Dispose releases it through components.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsTxtRes;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
        /// <summary>
        /// CheckOnClick and an initial checked state make this item a wrap toggle that starts
        /// switched on.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem wrapTextToolStripMenuItem;
        /// <summary>
        /// Radio for messages addressed to the exchange; it is hidden in the Exchange and SAdmin
        /// layouts.
        /// </summary>
        public System.Windows.Forms.RadioButton rdSendExhcange;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu created in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The fonts are released only when disposing is true, that is on an explicit Dispose
            // and not during finalization. A constructor that failed before creating them leaves
            // Fromto null, and this step is skipped.
            if (disposing && Fromto != null)
            {
                Fromto.Dispose();
                Fntmsg.Dispose();
            }
            // Base disposal runs last, after the form's own resources have been released, and also
            // disposes the child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmChatting));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtReceiveMessage = new System.Windows.Forms.RichTextBox();
            this.cmsTxtRes = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wrapTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txtSendingMessage = new System.Windows.Forms.RichTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdSendExhcange = new System.Windows.Forms.RadioButton();
            this.btnSendAll = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.cmbClient = new System.Windows.Forms.ComboBox();
            this.cmbCtcl = new System.Windows.Forms.ComboBox();
            this.cmbMember = new System.Windows.Forms.ComboBox();
            this.rdSendClient = new System.Windows.Forms.RadioButton();
            this.rdSendCtcl = new System.Windows.Forms.RadioButton();
            this.rdSendMember = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.cmsTxtRes.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.txtReceiveMessage, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtSendingMessage, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 201F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 69F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(462, 342);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // txtReceiveMessage
            // 
            this.txtReceiveMessage.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.txtReceiveMessage.ContextMenuStrip = this.cmsTxtRes;
            this.txtReceiveMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtReceiveMessage.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtReceiveMessage.Location = new System.Drawing.Point(0, 0);
            this.txtReceiveMessage.Margin = new System.Windows.Forms.Padding(0);
            this.txtReceiveMessage.Name = "txtReceiveMessage";
            this.txtReceiveMessage.ReadOnly = true;
            this.txtReceiveMessage.Size = new System.Drawing.Size(462, 201);
            this.txtReceiveMessage.TabIndex = 2;
            this.txtReceiveMessage.Text = "";
            // 
            // cmsTxtRes
            // 
            this.cmsTxtRes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearToolStripMenuItem,
            this.wrapTextToolStripMenuItem});
            this.cmsTxtRes.Name = "cmsTxtRes";
            this.cmsTxtRes.Size = new System.Drawing.Size(128, 48);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.clearToolStripMenuItem.Text = "Clear";
            // 
            // wrapTextToolStripMenuItem
            // 
            this.wrapTextToolStripMenuItem.Checked = true;
            this.wrapTextToolStripMenuItem.CheckOnClick = true;
            this.wrapTextToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.wrapTextToolStripMenuItem.Name = "wrapTextToolStripMenuItem";
            this.wrapTextToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.wrapTextToolStripMenuItem.Text = "Wrap Text";
            // 
            // txtSendingMessage
            // 
            this.txtSendingMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSendingMessage.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtSendingMessage.ForeColor = System.Drawing.Color.LightGray;
            this.txtSendingMessage.Location = new System.Drawing.Point(0, 201);
            this.txtSendingMessage.Margin = new System.Windows.Forms.Padding(0);
            this.txtSendingMessage.MaxLength = 999;
            this.txtSendingMessage.Name = "txtSendingMessage";
            this.txtSendingMessage.Size = new System.Drawing.Size(462, 69);
            this.txtSendingMessage.TabIndex = 8;
            this.txtSendingMessage.Text = "Write Chat Message";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdSendExhcange);
            this.groupBox1.Controls.Add(this.btnSendAll);
            this.groupBox1.Controls.Add(this.btnSend);
            this.groupBox1.Controls.Add(this.cmbClient);
            this.groupBox1.Controls.Add(this.cmbCtcl);
            this.groupBox1.Controls.Add(this.cmbMember);
            this.groupBox1.Controls.Add(this.rdSendClient);
            this.groupBox1.Controls.Add(this.rdSendCtcl);
            this.groupBox1.Controls.Add(this.rdSendMember);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 270);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(462, 72);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // rdSendExhcange
            // 
            this.rdSendExhcange.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.rdSendExhcange.AutoSize = true;
            this.rdSendExhcange.Location = new System.Drawing.Point(151, 94);
            this.rdSendExhcange.Name = "rdSendExhcange";
            this.rdSendExhcange.Size = new System.Drawing.Size(101, 17);
            this.rdSendExhcange.TabIndex = 9;
            this.rdSendExhcange.TabStop = true;
            this.rdSendExhcange.Text = "Send Exchange";
            this.rdSendExhcange.UseVisualStyleBackColor = true;
            // 
            // btnSendAll
            // 
            this.btnSendAll.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnSendAll.Location = new System.Drawing.Point(394, 38);
            this.btnSendAll.Name = "btnSendAll";
            this.btnSendAll.Size = new System.Drawing.Size(59, 23);
            this.btnSendAll.TabIndex = 7;
            this.btnSendAll.Text = "Send All";
            this.btnSendAll.UseVisualStyleBackColor = true;
            // 
            // btnSend
            // 
            this.btnSend.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnSend.Location = new System.Drawing.Point(394, 12);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(59, 23);
            this.btnSend.TabIndex = 6;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            // 
            // cmbClient
            // 
            this.cmbClient.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmbClient.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbClient.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbClient.FormattingEnabled = true;
            this.cmbClient.Location = new System.Drawing.Point(308, 40);
            this.cmbClient.Name = "cmbClient";
            this.cmbClient.Size = new System.Drawing.Size(80, 21);
            this.cmbClient.TabIndex = 5;
            // 
            // cmbCtcl
            // 
            this.cmbCtcl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmbCtcl.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbCtcl.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbCtcl.FormattingEnabled = true;
            this.cmbCtcl.Location = new System.Drawing.Point(202, 40);
            this.cmbCtcl.Name = "cmbCtcl";
            this.cmbCtcl.Size = new System.Drawing.Size(91, 21);
            this.cmbCtcl.TabIndex = 4;
            // 
            // cmbMember
            // 
            this.cmbMember.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmbMember.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbMember.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbMember.FormattingEnabled = true;
            this.cmbMember.Location = new System.Drawing.Point(96, 40);
            this.cmbMember.Name = "cmbMember";
            this.cmbMember.Size = new System.Drawing.Size(92, 21);
            this.cmbMember.TabIndex = 3;
            // 
            // rdSendClient
            // 
            this.rdSendClient.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.rdSendClient.AutoSize = true;
            this.rdSendClient.Location = new System.Drawing.Point(308, 14);
            this.rdSendClient.Name = "rdSendClient";
            this.rdSendClient.Size = new System.Drawing.Size(79, 17);
            this.rdSendClient.TabIndex = 2;
            this.rdSendClient.TabStop = true;
            this.rdSendClient.Text = "Send Client";
            this.rdSendClient.UseVisualStyleBackColor = true;
            // 
            // rdSendCtcl
            // 
            this.rdSendCtcl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.rdSendCtcl.AutoSize = true;
            this.rdSendCtcl.Location = new System.Drawing.Point(202, 15);
            this.rdSendCtcl.Name = "rdSendCtcl";
            this.rdSendCtcl.Size = new System.Drawing.Size(80, 17);
            this.rdSendCtcl.TabIndex = 1;
            this.rdSendCtcl.TabStop = true;
            this.rdSendCtcl.Text = "Send CTCL";
            this.rdSendCtcl.UseVisualStyleBackColor = true;
            // 
            // rdSendMember
            // 
            this.rdSendMember.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.rdSendMember.AutoSize = true;
            this.rdSendMember.Location = new System.Drawing.Point(96, 16);
            this.rdSendMember.Name = "rdSendMember";
            this.rdSendMember.Size = new System.Drawing.Size(91, 17);
            this.rdSendMember.TabIndex = 0;
            this.rdSendMember.TabStop = true;
            this.rdSendMember.Text = "Send Member";
            this.rdSendMember.UseVisualStyleBackColor = true;
            // 
            // FrmChatting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(462, 342);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FrmChatting";
            this.ShowInTaskbar = false;
            this.Text = "Chatting Box";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.cmsTxtRes.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
