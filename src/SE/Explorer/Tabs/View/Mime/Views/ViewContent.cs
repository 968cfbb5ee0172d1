/*
 * The message view of the mail viewer: the header (ViewHeader) on top, the body text below. Open
 * loads the copied message, lists its attachments in a menu (one checked item per attachment,
 * the item's Tag is the attachment) that the header shows on its "Attach:" row, and shows the
 * first plain text part, else the first HTML part as its source. "Save Attached Files..." writes
 * the checked attachments with their decoded bytes into a folder the user picks.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

using SE.Classes.Mail;

namespace SE.Explorer.Tabs.View.Mime.Views
{
	public class ViewContent : UserControl
	{
		private ViewHeader viewHeader1 = new ViewHeader();
		private TextBox textBoxBody = new TextBox();
		private ContextMenuStrip contextMenuAttachments = new ContextMenuStrip();
		private MimeAttachments m_oAttachments = new MimeAttachments();

		public ViewContent()
		{
			textBoxBody.Multiline = true;
			textBoxBody.ReadOnly = true;
			textBoxBody.BackColor = System.Drawing.SystemColors.Window;
			textBoxBody.ScrollBars = ScrollBars.Both;
			textBoxBody.Dock = DockStyle.Fill;
			viewHeader1.Dock = DockStyle.Top;
			viewHeader1.RequestSaveAttachments += new EventHandler(viewHeader1_RequestSaveAttachments);
			Controls.Add(textBoxBody);
			Controls.Add(viewHeader1);
		}

		public bool Open(string strMhtFile, string strTempFolder)
		{
			MimeMessage oMessage = new MimeMessage();
			if (!oMessage.LoadFromFile(strMhtFile)) return false;

			m_oAttachments.FromMessage(oMessage);
			contextMenuAttachments.Items.Clear();
			foreach (MimeAttachment oAttachment in m_oAttachments)
			{
				ToolStripMenuItem oItem = new ToolStripMenuItem(oAttachment.Name);
				oItem.Tag = oAttachment;
				oItem.CheckOnClick = true;
				oItem.Checked = oAttachment.Selected;
				oItem.CheckedChanged += new EventHandler(contextMenuAttachment_CheckedChanged);
				contextMenuAttachments.Items.Add(oItem);
			}

			viewHeader1.Open(oMessage, contextMenuAttachments);
			textBoxBody.Text = GetBodyText(oMessage).Replace("\r\n", "\n").Replace("\n", "\r\n");
			return true;
		}

		/// <summary>
		/// Writes the selected attachments into the folder; returns how many were written.
		/// </summary>
		public int SaveAttachments(string strFolder)
		{
			int nSaved = 0;
			foreach (MimeAttachment oAttachment in m_oAttachments)
			{
				if (oAttachment.Selected && oAttachment.Body.WriteToFile(Path.Combine(strFolder, Path.GetFileName(oAttachment.Name))))
					nSaved++;
			}
			return nSaved;
		}

		private void viewHeader1_RequestSaveAttachments(object sender, EventArgs e)
		{
			FolderBrowserDialog oDialog = new FolderBrowserDialog();
			oDialog.Description = "Save Attached Files";
			if (oDialog.ShowDialog(this) == DialogResult.OK) SaveAttachments(oDialog.SelectedPath);
		}

		private void contextMenuAttachment_CheckedChanged(object sender, EventArgs e)
		{
			ToolStripMenuItem oItem = sender as ToolStripMenuItem;
			(oItem.Tag as MimeAttachment).Selected = oItem.Checked;
		}

		private static string GetBodyText(MimeMessage oMessage)
		{
			ArrayList oParts = new ArrayList();
			oMessage.GetBodyPartList(oParts);

			foreach (string strType in new string[] { "text/plain", "text/html" })
				foreach (MimeBody oPart in oParts)
					if (!oPart.IsAttachment && oPart.ContentType == strType) return oPart.GetText();

			return "";
		}
	}
}
