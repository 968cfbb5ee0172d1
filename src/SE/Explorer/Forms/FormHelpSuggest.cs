/*
 * Drives a feedback dialog with two views: panel1 collects up to 2000 characters, and Send swaps
 * to panel2, which shows a marquee while the text is submitted through an asynchronous service
 * call. The service object is created on the first send and kept in a field. The completion event,
 * a failure to create the service and a synchronous exception all end the same way: status and
 * progress are hidden and a result message is shown.
 */
using System;
using System.Windows.Forms;

namespace SE.Explorer.Forms
{
	/// <summary>
	/// Class FormHelpSuggest
	/// </summary>
	public partial class FormHelpSuggest : FormBase
	{
		#region Fields

		private SE.Online.Suggests m_oService = null;

		#endregion

		#region Constructors

		public FormHelpSuggest()
		{
			InitializeComponent();
		}

		#endregion

		#region Methods

		private void FormHelpSuggest_Load(object sender, EventArgs e)
		{
			ViewPanel1();
		}

		/// <summary>
		/// Cuts typed or pasted overflow back to 2000 characters and puts the caret back, clamped
		/// into range, because replacing Text moves it; for example, a caret at 2050 lands at 2000.
		/// Assigning Text raises this handler again, and that second call only refreshes the
		/// counter.
		/// </summary>
		private void textBoxText_TextChanged(object sender, EventArgs e)
		{
			if (textBoxText.Text.Length > 2000)
			{
				int nCaretPos = textBoxText.SelectionStart;
				textBoxText.Text = textBoxText.Text.Substring(0, 2000);

				textBoxText.SelectionStart = Math.Max(0, Math.Min(2000, nCaretPos));
				textBoxText.SelectionLength = 0;
				textBoxText.ScrollToCaret();
			}

			labelPanel1TextInfo.Text = "Message length: " + textBoxText.Text.Length.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " of 2000";
		}

		private void buttonSend_Click(object sender, EventArgs e)
		{
			// An empty message is ignored and the input view stays on screen.
			if (null == textBoxText.Text || textBoxText.Text.Length < 1) return;

			ViewPanel2();
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion

		#region Online Service

		/// <summary>
		/// Cancellation and errors share one failure message; in both branches the marquee and
		/// status are hidden before the result label appears.
		/// </summary>
		private void Service_SuggestExplorerCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
		{
			if (e.Cancelled || null != e.Error)
			{
				labelPanel2Status.Visible = false;
				progressBar1.Visible = false;
				labelPanel2Result.Text = "Failed to send message to vendor.example. The service could not be contacted.";
				labelPanel2Result.Visible = true;
			}
			else
			{
				labelPanel2Status.Visible = false;
				progressBar1.Visible = false;
				labelPanel2Result.Text = "Message successfully sent. Thank you for your help.";
				labelPanel2Result.Visible = true;
			}
		}

		#endregion

		#region Private Methods

		private void ViewPanel1()
		{
			panelContent.SuspendLayout();

			panel2.Visible = false;
			panel1.Visible = true;
			panel1.Dock = DockStyle.Fill;
			buttonSend.Visible = true;

			panelContent.ResumeLayout();
		}

		private void ViewPanel2()
		{
			panelContent.SuspendLayout();

			panel1.Visible = false;
			panel2.Visible = true;
			panel2.Dock = DockStyle.Fill;
			buttonSend.Visible = false;
			labelPanel2Result.Visible = false;
			progressBar1.Visible = true;
			labelPanel2Status.Visible = true;

			labelPanel2Status.Text = "Connecting to vendor.example server...";
			panelContent.ResumeLayout();

			// Pumps pending messages so the new panel and status text paint before the service is
			// created and called on the UI thread.
			Application.DoEvents();

			CreateService();

			if (null == m_oService)
			{
				labelPanel2Status.Visible = false;
				progressBar1.Visible = false;
				labelPanel2Result.Text = "Failed to connect to vendor.example server. The service could not be contacted.";
				labelPanel2Result.Visible = true;
			}
			else
            {
                SendMessage();
            }
		}

		private void CreateService()
		{
			// Keeps one service instance; if its constructor throws, the field stays null and
			// ViewPanel2 shows the connection failure.
			if (null != m_oService) return;

			try
			{
				m_oService = new SE.Online.Suggests();
				m_oService.SuggestExplorerCompleted += this.Service_SuggestExplorerCompleted;
			}
			catch
			{
			}
		}

		private void SendMessage()
		{
			try
			{
				// Only starts the request; the outcome arrives later through
				// Service_SuggestExplorerCompleted.
				m_oService.SuggestExplorerAsync(textBoxText.Text);
			}
			catch
			{
				labelPanel2Status.Visible = false;
				progressBar1.Visible = false;
				labelPanel2Result.Text = "Failed to send message to vendor.example. The service could not be contacted.";
				labelPanel2Result.Visible = true;
			}
		}

		#endregion
	}
}
