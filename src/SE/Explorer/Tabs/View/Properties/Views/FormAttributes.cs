/*
 * The "Change..." dialog of the general properties: one check box per attribute the panel shows
 * (read-only, hidden, system, archive) set from the file or folder. OK writes the changed flags
 * back and leaves every other attribute as it was; a failure keeps the dialog open with a message.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.View.Properties.Views
{
	public class FormAttributes : Form
	{
		private string m_sFullPath = "";
		private CheckBox checkBoxReadOnly = new CheckBox();
		private CheckBox checkBoxHidden = new CheckBox();
		private CheckBox checkBoxSystem = new CheckBox();
		private CheckBox checkBoxArchive = new CheckBox();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();

		public FormAttributes(string strFullPath)
		{
			m_sFullPath = strFullPath;

			Text = "Attributes - " + Path.GetFileName(strFullPath);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new System.Drawing.Size(240, 150);

			AddCheckBox(checkBoxReadOnly, "Readonly", 10);
			AddCheckBox(checkBoxHidden, "Hidden", 33);
			AddCheckBox(checkBoxSystem, "System", 56);
			AddCheckBox(checkBoxArchive, "Archive", 79);

			buttonOK.Text = "OK";
			buttonOK.Location = new System.Drawing.Point(74, 115);
			buttonOK.Click += new EventHandler(buttonOK_Click);
			buttonCancel.Text = "Cancel";
			buttonCancel.Location = new System.Drawing.Point(155, 115);
			buttonCancel.DialogResult = DialogResult.Cancel;
			Controls.Add(buttonOK);
			Controls.Add(buttonCancel);
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;

			FileAttributes eAttributes = File.GetAttributes(strFullPath);
			checkBoxReadOnly.Checked = (eAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
			checkBoxHidden.Checked = (eAttributes & FileAttributes.Hidden) == FileAttributes.Hidden;
			checkBoxSystem.Checked = (eAttributes & FileAttributes.System) == FileAttributes.System;
			checkBoxArchive.Checked = (eAttributes & FileAttributes.Archive) == FileAttributes.Archive;
		}

		private void AddCheckBox(CheckBox oCheckBox, string strText, int nTop)
		{
			oCheckBox.Text = strText;
			oCheckBox.Location = new System.Drawing.Point(16, nTop);
			oCheckBox.AutoSize = true;
			Controls.Add(oCheckBox);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			try
			{
				FileAttributes eAttributes = File.GetAttributes(m_sFullPath);
				eAttributes = SetFlag(eAttributes, FileAttributes.ReadOnly, checkBoxReadOnly.Checked);
				eAttributes = SetFlag(eAttributes, FileAttributes.Hidden, checkBoxHidden.Checked);
				eAttributes = SetFlag(eAttributes, FileAttributes.System, checkBoxSystem.Checked);
				eAttributes = SetFlag(eAttributes, FileAttributes.Archive, checkBoxArchive.Checked);
				File.SetAttributes(m_sFullPath, eAttributes);

				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private static FileAttributes SetFlag(FileAttributes eAttributes, FileAttributes eFlag, bool bSet)
		{
			return bSet ? (eAttributes | eFlag) : (eAttributes & ~eFlag);
		}
	}
}
