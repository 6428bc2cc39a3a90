/*
 * Builds chat packets from the choices on the shared chatting form and sends them to the server as
 * raw bytes. ChatBox_FillData wires that form's two send buttons to click handlers, which call
 * SendToManager with a flag saying whether to address everyone and then reset the form.
 * SendToManager gets the packet from GetChatPacet, echoes the text into the chat window, and sends
 * the marshalled structure through the shared client. The packet's target comes from the checked
 * send-type radio button and the selected combo box entries.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ClientInterface.ZALVIVEL;
using static ClientInterface.ZALVIVEL.CTSPackets;
using Chat;
using Client_New.AppClass;

namespace Client_New
{
	public partial class frmMain : Form
	{
		/// <summary>
		/// Fills a ChatMessage from the chatting form's controls; IsAll replaces the chosen IDs
		/// with "All" at every level the selected case uses.
		/// </summary>
		private ChatMessage GetChatPacet(string from, string msg, bool IsAll)
		{
			ChatMessage cp = default(ChatMessage);
			try
			{
				// If no send-type radio button is checked, Sendto stays empty and no ID fields are
				// set.
				string SpecifyCase = string.Empty;
				if (Chat.AppGlobal.frmChatting.rdSendExhcange.Checked)
				{
					SpecifyCase = "Exchange";
				}
				if (Chat.AppGlobal.frmChatting.rdSendMember.Checked && Chat.AppGlobal.frmChatting.cmbMember != null && Chat.AppGlobal.frmChatting.cmbMember.SelectedIndex >= 0)
				{
					cp.MemberID = Chat.AppGlobal.frmChatting.cmbMember.Text;
					SpecifyCase = "Member";
					if (IsAll)
					{
						cp.MemberID = "All";
					}
				}
				// Each block overwrites SpecifyCase, so if several radio buttons were checked the
				// last matching block decides the target.
				if (Chat.AppGlobal.frmChatting.rdSendCtcl.Checked)
				{
					if (Chat.AppGlobal.frmChatting.cmbMember != null && Chat.AppGlobal.frmChatting.cmbMember.SelectedIndex >= 0)
					{
						cp.MemberID = Chat.AppGlobal.frmChatting.cmbMember.Text;
					}
					if (Chat.AppGlobal.frmChatting.cmbCtcl != null && Chat.AppGlobal.frmChatting.cmbCtcl.SelectedIndex >= 0)
					{
						cp.CtclID = Chat.AppGlobal.frmChatting.cmbCtcl.Text;
					}
					SpecifyCase = "Ctcl";
					// For the Ctcl case with IsAll, MemberID and CtclID become "All" while
					// ClientID is left unset.
					if (IsAll)
					{
						cp.MemberID = "All";
						cp.CtclID = "All";
					}
				}
				if (Chat.AppGlobal.frmChatting.rdSendClient.Checked)
				{
					if (Chat.AppGlobal.frmChatting.cmbMember != null && Chat.AppGlobal.frmChatting.cmbMember.SelectedIndex >= 0)
					{
						cp.MemberID = Chat.AppGlobal.frmChatting.cmbMember.Text;
					}
					if (Chat.AppGlobal.frmChatting.cmbCtcl != null && Chat.AppGlobal.frmChatting.cmbCtcl.SelectedIndex >= 0)
					{
						cp.CtclID = Chat.AppGlobal.frmChatting.cmbCtcl.Text;
					}
					if (Chat.AppGlobal.frmChatting.cmbClient != null && Chat.AppGlobal.frmChatting.cmbClient.SelectedIndex >= 0)
					{
						cp.ClientID = Chat.AppGlobal.frmChatting.cmbClient.Text;
					}
					SpecifyCase = "ClientID";
					if (IsAll)
					{
						cp.MemberID = "All";
						cp.CtclID = "All";
						cp.ClientID = "All";
					}
				}
				cp.Sendto = SpecifyCase.Trim();
				cp.From = from.Trim();
				cp.message = msg.Trim();
				// The header length is the marshalled size of the whole structure, taken only
				// after every field has been filled.
				cp.MsgHeader = CTSUtils.GetHeader(WELVANIXTransCode.ChatMessage, Marshal.SizeOf(cp));
				return cp;
			}
			catch (Exception)
			{
				// Any exception yields an all-default structure instead of a partly filled one.
				cp = default(ChatMessage);
			}
			return cp;
		}

		private void btnSendAll_Click(object sender, EventArgs e)
		{
			try
			{
				this.SendToManager(true);
				Chat.AppGlobal.frmChatting.SetDefault();
			}
			catch (Exception ex)
			{
				// The send-all path appends a long separator line after the exception text in the
				// error log.
				LogWriter.WriteErrorLog(ex.ToString() + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
			}
		}

		private void btnSend_Click(object sender, EventArgs e)
		{
			try
			{
				this.SendToManager(false);
				Chat.AppGlobal.frmChatting.SetDefault();
			}
			catch (Exception ex)
			{
				LogWriter.WriteErrorLog(ex.ToString());
			}
		}

		public void SendToManager(bool isAll)
		{
			// Text still starting with the placeholder prompt is treated as unwritten, so nothing
			// is shown or sent.
			if (!Chat.AppGlobal.frmChatting.txtSendingMessage.Text.StartsWith("Write Chat Message"))
			{
				ChatMessage cp = this.GetChatPacet(Client_New.AppClass.AppGlobal.CTSClient.UserID.Trim(), Chat.AppGlobal.frmChatting.txtSendingMessage.Text.Trim(), isAll);
				byte[] bytes = CTSUtils.StructureToByte(cp, Marshal.SizeOf(cp));
				// The message is echoed locally before the bytes are sent.
				Chat.AppGlobal.frmChatting.SendMsgProcess(cp.message, Client_New.AppClass.AppGlobal.CTSClient.UserID.Trim());
				Client_New.AppClass.AppGlobal.CTSClient.SendData(bytes);
			}
		}

		private void ChatBox_FillData(FrmChatting frmChatting)
		{
			// Each call adds another subscription, so wiring the same form twice would send each
			// message twice.
			frmChatting.btnSend.Click += this.btnSend_Click;
			frmChatting.btnSendAll.Click += this.btnSendAll_Click;
		}

		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit dispose, not from the finalizer
			// path.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
