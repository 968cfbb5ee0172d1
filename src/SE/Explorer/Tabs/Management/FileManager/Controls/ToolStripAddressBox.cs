using System;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.Management.FileManager.Controls
{
	public class ToolStripAddressBox : ToolStripTextBox
	{
		private Timer m_oTimerAutoComplete = new Timer();

		public ToolStripAddressBox()
		{
			AutoCompleteMode = AutoCompleteMode.Suggest;
			AutoCompleteSource = AutoCompleteSource.AllSystemSources;

			m_oTimerAutoComplete.Interval = 10;
			m_oTimerAutoComplete.Tick += new EventHandler(timerAutoComplete_Tick);
		}

		override protected void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			m_oTimerAutoComplete.Enabled = true;
		}
		public bool ProcessKeyDown(KeyEventArgs oEventArgs)
		{
			if (oEventArgs.KeyCode == Keys.Insert && oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift)
			{
				try
				{
					oEventArgs.Handled = true;
					Copy();

					return true;
				}
				catch
				{
					/* Silently fail if text can not be copied to the clipboard */
				}
			}

			if (oEventArgs.KeyCode == Keys.OemPipe)
				ChangeAutoCompleteSource(oEventArgs);

			return false;
		}
		protected void timerAutoComplete_Tick(object sender, EventArgs e)
		{
			m_oTimerAutoComplete.Enabled = false;
			ChangeAutoCompleteSource(new KeyEventArgs(Keys.None));
		}
		protected bool ChangeAutoCompleteSource(KeyEventArgs oEventArgs)
		{
			try
			{
				/* Define the auto complete source */
				int iBack2SlashIndex = TextBox.Text.IndexOf('\\');
				int iLastSlashIndex = TextBox.Text.LastIndexOf('\\');
				if ((TextBox.Text.Length < 1 && oEventArgs.KeyCode == Keys.OemPipe) || (iBack2SlashIndex == 0 && iLastSlashIndex - iBack2SlashIndex < 2))
				{
					/* User ask for network browsing */
					if (AutoCompleteSource == AutoCompleteSource.CustomSource)
						return false;

					/* We load the custom sources */
					AutoCompleteStringCollection oCustomSource = new AutoCompleteStringCollection();
					for (int i = 0; i < SE.IO.Common.MyNetworkPlaces.Items.Count; i++)
						oCustomSource.Add(SE.IO.Common.MyNetworkPlaces.Items[i].Names.FullName);

					/* Define the custon auto complete source */
					AutoCompleteCustomSource = oCustomSource;
					AutoCompleteSource = AutoCompleteSource.CustomSource;

					return true;
				}

				/* We want to restore the file system auto complete */
				if (AutoCompleteSource == AutoCompleteSource.AllSystemSources)
					return false;

				/* Define the file system auto complete source */
				AutoCompleteSource = AutoCompleteSource.AllSystemSources;

				/* Hide network browsing list */
				if (TextBox.Text.Length > 0 && TextBox.Text.EndsWith(@"\"))
				{
					TextBox.SelectionStart = 0;
					TextBox.SelectionLength = TextBox.Text.Length;
					TextBox.Copy();
					TextBox.Paste();
					TextBox.SelectionStart = TextBox.Text.Length;
					TextBox.SelectionLength = 0;
				}

				return true;
			}
			catch { }
			return false;
		}
	}
}
