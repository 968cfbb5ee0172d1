/*
 * A browser panel: a tool panel (Back, Forward, address box) over a WebControlView. ExecuteSetHtml
 * shows an HTML text, ExecuteNavigate goes to a file or URL; the address box follows the page and
 * Enter in it navigates there.
 */
using System;
using System.Windows.Forms;

namespace SE.Controls.Web
{
	public class WebControl : UserControl
	{
		private SE.Controls.Strips.ToolStripCustom toolStripButtons = new SE.Controls.Strips.ToolStripCustom();
		private ToolStripButton toolButtonBack = new ToolStripButton("Back");
		private ToolStripButton toolButtonForward = new ToolStripButton("Forward");
		private ToolStripTextBox toolTextAddress = new ToolStripTextBox();
		private WebControlView webControlView1 = new WebControlView();

		public bool ToolPanelVisible
		{
			set { toolStripButtons.Visible = value; }
		}

		public WebControl()
		{
			toolStripButtons.GripStyle = ToolStripGripStyle.Hidden;
			toolTextAddress.AutoSize = false;
			toolTextAddress.Width = 400;
			toolStripButtons.Items.AddRange(new ToolStripItem[] { toolButtonBack, toolButtonForward, toolTextAddress });
			toolButtonBack.Click += delegate { webControlView1.GoBack(); };
			toolButtonForward.Click += delegate { webControlView1.GoForward(); };
			toolTextAddress.KeyDown += new KeyEventHandler(toolTextAddress_KeyDown);
			webControlView1.Dock = DockStyle.Fill;
			webControlView1.Navigated += delegate { if (null != webControlView1.Url) toolTextAddress.Text = webControlView1.Url.ToString(); };
			Controls.Add(webControlView1);
			Controls.Add(toolStripButtons);
		}

		public void ExecuteSetHtml(string strHtml)
		{
			webControlView1.DocumentText = strHtml;
		}

		public bool ExecuteNavigate(string strPath)
		{
			try
			{
				toolTextAddress.Text = strPath;
				webControlView1.Navigate(strPath);
				return true;
			}
			catch
			{
			}
			return false;
		}

		private void toolTextAddress_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Enter) return;

			e.Handled = true;
			e.SuppressKeyPress = true;
			ExecuteNavigate(toolTextAddress.Text);
		}
	}
}
